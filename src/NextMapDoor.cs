/*
 * When a collider tagged Player enters this trigger, it asks the game manager to fade out to the
 * chosen next scene.
 */
using UnityEngine;

public class NextMapDoor : MonoBehaviour {
    [SerializeField] bool needFadeOut;
    [SerializeField] SceneIndex nextSceneIndex;
    [SerializeField] int unlockSelectSceneIndex;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            GameManager.Instance.FadeOutMapScene(needFadeOut, nextSceneIndex);
        }
    }
}
