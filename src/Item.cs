/*
 * Takes its type, sprite and position from GetStarted. On touching a collider tagged Player it
 * plays the absorb sound, sends the type in an OnAbsorbItem message and hides itself. The
 * scene-unload reset also hides it.
 */
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// A pooled pickup released from an item holder; touching the player hands its type to ItemManager.
/// </summary>
public class Item : MonoBehaviour
{
    private ItemManager.ItemType itemType;
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        // Cached once here, so GetStarted needs a SpriteRenderer on the same object.
        spriteRenderer = GetComponent<SpriteRenderer>();
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    public void GetStarted(ItemManager.ItemType type, Sprite sprite, Vector3 position)
    {
        itemType = type;
        spriteRenderer.sprite = sprite;
        transform.position = position;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!other.tag.Equals("Player"))
        {
            return;
        }

        SoundManager.Instance.PlaySound(SoundManager.Instance.absorb_item);
        MessageDispatcher.SendMessage(this, EventID.Item.OnAbsorbItem.ToString(), itemType, 0);
        gameObject.SetActive(false);
    }

    private void OnResetObjectsWhenUnloadScene(IMessage msg)
    {
        gameObject.SetActive(false);
    }
}
