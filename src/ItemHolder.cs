/*
 * Shows an item holder with a named animation. When the player's cut collider or a throwing star
 * hits it, it hides its spawn point and sends an OnSpawnItem message with the item type and its
 * position. ItemType must be set and ActiveHolder called before a hit, because both values go into
 * that message.
 */
using UnityEngine;
using com.ootii.Messages;

public class ItemHolder : MonoBehaviour
{
    private ItemSpawnPoint itemSpawnPoint;
    private ItemManager.ItemType itemType;
    private Animator animator;

    public ItemManager.ItemType ItemType
    {
        set
        {
            itemType = value;
        }
    }

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void ActiveHolder(string name, ItemSpawnPoint spawnPoint)
    {
        itemSpawnPoint = spawnPoint;
        gameObject.SetActive(true);
        animator.Play(name, 0, 0);
    }

    public void SendMeToPool()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Hits are ignored while the holder has no parent transform.
        if (transform.parent == null)
        {
            return;
        }

        if (other.tag.Equals("Player_cut_collider"))
        {
            itemSpawnPoint.gameObject.SetActive(false);
            MessageDispatcher.SendMessage(this, itemType, EventID.Item.OnSpawnItem.ToString(), transform.position, 0);
        }
        else if(other.tag.Equals("Throwing_star"))
        {
            // A plain throwing star is deactivated on contact, but a returning star keeps going.
            other.gameObject.SetActive(false);
            itemSpawnPoint.gameObject.SetActive(false);
            MessageDispatcher.SendMessage(this, itemType, EventID.Item.OnSpawnItem.ToString(), transform.position, 0);
        }
        else if(other.tag.Equals("Return_throwing_star"))
        {
            itemSpawnPoint.gameObject.SetActive(false);
            MessageDispatcher.SendMessage(this, itemType, EventID.Item.OnSpawnItem.ToString(), transform.position, 0);
        }
    }
}
