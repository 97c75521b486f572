/*
 * Plays the boss explosion animation, then hides itself and starts the score countdown toward the
 * stored scene.
 */
using UnityEngine;

public class BossDieEffect : MonoBehaviour
{
    private Animator animator;
    private SceneIndex nextSceneIndex;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void PlayAnimation(SceneIndex sceneIndex)
    {
        // Kept for OnDisplayEffectCompledted, which passes it on.
        nextSceneIndex = sceneIndex;
        animator.Play("boss_explosion", 0, 0);
    }

    public void OnDisplayEffectCompledted()
    {
        gameObject.SetActive(false);
        GameManager.Instance.CountDownScoreEffect(nextSceneIndex);
    }

}
