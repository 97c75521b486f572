/*
 * Keeps a pooled item holder at this spawn point only while the point is near the camera. Every
 * frame and on enable, it compares its x position with the following camera's x plus or minus
 * offsetX. It adds a holder when inside that range, and returns the holder to the pool when
 * outside it or when disabled. hasItemHolder makes both steps idempotent.
 */
using UnityEngine;

public class ItemSpawnPoint : MonoBehaviour
{
	public enum ItemHolderType {
		Pink_lantern,
		Violet_lantern,
		Dragonfly,
		Butterfly,
		Bird, 
		Recover_health_video
	}

	[SerializeField]
	private ItemHolderType holderType;

	[SerializeField]
	private ItemManager.ItemType itemType;

	private float offsetX = 0;

	private bool hasItemHolder = false;
	private ItemHolder itemHolder;

	void OnEnable () {
		CheckToGetItemHolder ();
	}

	void OnDisable () {
		RemoveItemHolder ();
	}

	// Use this for initialization
	void Start ()
	{
		// Half the camera view width plus one unit: with a half width of 8 and the camera at x 20,
		// the holder exists for points between 11 and 29.
		offsetX = GameManager.Instance.GetFollowingCamera ().HalfWidth + 1f;
	}

	// Update is called once per frame
	void Update ()
	{
		CheckToGetItemHolder ();
	}

	void CheckToGetItemHolder ()
	{
		if (transform.position.x <= GameManager.Instance.GetFollowingCamera ().transform.position.x + offsetX
			&& transform.position.x >= GameManager.Instance.GetFollowingCamera ().transform.position.x - offsetX) {
			AddItemHolder ();
		} else {
			RemoveItemHolder();
		}
	}

	void AddItemHolder () {
		if (hasItemHolder)
			return;

		// A video-recovery holder is skipped while no reward video is available, and is retried on
		// later frames.
		if (holderType == ItemHolderType.Recover_health_video && !ShopManager.Instance.HasRewardVideoToShow ())
			return;

		hasItemHolder = true;
		itemHolder = PoolManager.Instance.ItemHolderPool.GetPooledObject ().GetComponent<ItemHolder> ();
		itemHolder.ActiveHolder (holderType.ToString (), this);
		itemHolder.transform.position = transform.position;
		itemHolder.ItemType = itemType;
		itemHolder.transform.SetParent (PoolManager.Instance.ItemHolderPool.transform);
	}

	void RemoveItemHolder () {
		if (!hasItemHolder)
			return;

		hasItemHolder = false;
		if (itemHolder != null)
			itemHolder.SendMeToPool ();
		itemHolder = null;
	}
}
