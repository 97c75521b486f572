/*
 * Handles items and the single held skill for the player, driven by MessageDispatcher events
 * subscribed in Awake. Spawn events take an item from the pool and give it a type and sprite.
 * Absorb events apply the item's effect or store it in skillType and show its icon, and use-skill
 * events spend mana to fire the stored skill. After each absorb the skill button is refreshed
 * through OnCheckToShowButtonSkill, which shows it only when the stored skill can be paid for.
 * Sprites come from one of two arrays chosen by FirebaseManager's fake status.
 */
using UnityEngine;
using com.ootii.Messages;
using ValneRix.Tools;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour
{
    public enum ItemType {
		Add5Mana,
		Add10Mana,
		Add500Points,
		Add1000Points,
		FireSkill,
		FireWheelShield,
		JumpAndSlash,
		RestoreHealth,
        WatchRecoverHealthVideoAds,
		ReturnThrowingStar,
		ThrowingStar,
		TimeFreeze,
		None
	}

	/// <summary>
	/// The skill currently held; only FireWheelShield, JumpAndSlash, FireSkill, ThrowingStar and
	/// ReturnThrowingStar are stored here, and None means no skill.
	/// </summary>
	private ItemType skillType = ItemType.None;
	public ItemType SkillType {
		get {
			return skillType;
		}
	}

	[SerializeField]
	private Image itemImage;

	private ItemType itemType;

    /// <summary>
    /// Indexed by the ItemType ordinal, so entries must follow the enum's order, e.g. ThrowingStar
    /// reads element 10; sprItemsFake follows the same layout.
    /// </summary>
    [SerializeField]
    private Sprite[] sprItems;

    [SerializeField]
    private Sprite[] sprItemsFake;

	// Use this for initialization
	void Awake () {
		MessageDispatcher.AddListener (EventID.Item.OnAbsorbItem.ToString(), OnPlayerAbsorbItem);
		MessageDispatcher.AddListener (EventID.Item.OnSpawnItem.ToString(), OnSpawnItem);
		MessageDispatcher.AddListener (EventID.Item.OnRemoveSkillItem.ToString(), OnRemoveSkillItem);
		MessageDispatcher.AddListener (EventID.Player.OnPlayerUseSkill.ToString(), OnPlayerUseSkill);

		MessageDispatcher.AddListener (EventID.UIButtonManager.OnCheckToShowButtonSkill.ToString(), OnCheckToShowButtonSkill);
	}

	void OnSpawnItem (IMessage msg) {
		// The item type travels in the message's Recipient and the spawn position in its Data.
		ItemType type = (ItemType)msg.Recipient;
		Vector3 spawnPoint = (Vector3)msg.Data;
		Item item = PoolManager.Instance.itemPool.GetPooledObject ().GetComponent<Item> ();
		item.gameObject.SetActive (true);
		item.GetStarted (type, GetItemSpriteType (type), spawnPoint);
	}

	void OnPlayerAbsorbItem (IMessage msg) {
		// Point, mana, health and freeze items act at once and leave the held skill unchanged;
		// skill items replace it.
		itemType = (ItemType)msg.Data;

		if (itemType == ItemType.Add500Points) {
			GameManager.Instance.IncreaseScore (500);
		} else if (itemType == ItemType.Add1000Points) {
			GameManager.Instance.IncreaseScore (1000);
		} else if (itemType == ItemType.FireWheelShield) {
			skillType = itemType;
			itemImage.gameObject.SetActive (true);
			itemImage.sprite = GetItemSpriteType (itemType);
			// The shield is triggered immediately by sending the use-skill message, which lands in
			// OnPlayerUseSkill's FireWheelShield branch; that branch does not read the zero
			// position.
			MessageDispatcher.SendMessage (this, EventID.Player.OnPlayerUseSkill.ToString(), Vector3.zero, 0);
		} else if (itemType == ItemType.JumpAndSlash) {
			skillType = itemType;
			itemImage.gameObject.SetActive (true);
			itemImage.sprite = GetItemSpriteType (itemType);
			// Picking up any other skill calls CheckToDisableFireWheelSkill on the player.
			GameManager.Instance.player.CheckToDisableFireWheelSkill ();
		} else if (itemType == ItemType.RestoreHealth) {
			GameManager.Instance.player.ResetBlood ();
		} else if (itemType == ItemType.Add5Mana) {
			GameManager.Instance.IncreaseMana (5);
		} else if (itemType == ItemType.Add10Mana) {
			GameManager.Instance.IncreaseMana (10);
		} else if (itemType == ItemType.FireSkill) {
			skillType = itemType;
			itemImage.gameObject.SetActive (true);
			itemImage.sprite = GetItemSpriteType (itemType);
			GameManager.Instance.player.CheckToDisableFireWheelSkill ();
		} else if (itemType == ItemType.ThrowingStar) {
			skillType = itemType;
			itemImage.gameObject.SetActive (true);
			itemImage.sprite = GetItemSpriteType (itemType);
			GameManager.Instance.player.CheckToDisableFireWheelSkill ();
		} else if (itemType == ItemType.TimeFreeze) {
			GameManager.Instance.FreezeGame ();
		} else if (itemType == ItemType.ReturnThrowingStar) {
			skillType = itemType;
			itemImage.gameObject.SetActive (true);
			itemImage.sprite = GetItemSpriteType (itemType);
			GameManager.Instance.player.CheckToDisableFireWheelSkill ();
		} else if (itemType == ItemType.WatchRecoverHealthVideoAds) {
            // The continue dialog is offered only when either ad network has a reward video
            // loaded; otherwise the item has no effect.
            if (AdmobManager.Instance.IsVideoLoaded() || UnityAdsManager.Instance.IsLoadedUnityVideoReward()) {
				GameManager.Instance.ShowContinueDialog(true);
			}
		}
		// Refreshes the skill button, since both mana and the held skill may have changed.
		MessageDispatcher.SendMessage (EventID.UIButtonManager.OnCheckToShowButtonSkill.ToString());
	}

	void OnPlayerUseSkill (IMessage msg) {
		Vector3 spawnPoint = (Vector3)msg.Data;

		if (skillType == ItemType.ThrowingStar && GameManager.Instance.Mana >= 3) {
			GameObject throwingStar = PoolManager.Instance.ThrowingStarPool.GetPooledObject ();
			throwingStar.SetActive (true);
			throwingStar.transform.position = spawnPoint;
			throwingStar.transform.SetParent (PoolManager.Instance.ThrowingStarPool.transform);
			// The projectile's direction flag is true when the player's x scale is negative.
			throwingStar.GetComponent<Bullet> ().GetStarted (GameManager.Instance.player.transform.localScale.x < 0);

			GameManager.Instance.DecreaseMana (3);
			SoundManager.Instance.PlaySound (SoundManager.Instance.throw_star);
		} else if (skillType == ItemType.ReturnThrowingStar && GameManager.Instance.Mana >= 5) {
			GameObject returnThrowingStar = PoolManager.Instance.ReturnThrowingStarPool.GetPooledObject ();
			returnThrowingStar.SetActive (true);
			returnThrowingStar.transform.SetParent (PoolManager.Instance.ReturnThrowingStarPool.transform);
			returnThrowingStar.transform.position = spawnPoint;
			returnThrowingStar.GetComponent<ReturnThrowingStar> ().GetStarted (GameManager.Instance.player.transform.localScale.x < 0);

			GameManager.Instance.DecreaseMana (5);
			SoundManager.Instance.PlaySound (SoundManager.Instance.return_throw_star);
		} else if (skillType == ItemType.FireSkill && GameManager.Instance.Mana >= 5) {
			FireWheel fw = PoolManager.Instance.FireWheelPool.GetPooledObject ().GetComponent<FireWheel> ();
			fw.gameObject.SetActive (true);
			fw.transform.position = spawnPoint;
			fw.transform.SetParent (PoolManager.Instance.FireWheelPool.transform);
			// Three wheels are launched from the same point with vectors whose second component is
			// 1.1, 0.8 and 0.5, and mana is charged once: a FireSkill use with 7 mana leaves 2.
			fw.GetStarted (GameManager.Instance.player.transform.localScale.x < 0, new Vector2(1f, 1.1f));

			fw = PoolManager.Instance.FireWheelPool.GetPooledObject ().GetComponent<FireWheel> ();
			fw.gameObject.SetActive (true);
			fw.transform.position = spawnPoint;
			fw.transform.SetParent (PoolManager.Instance.FireWheelPool.transform);
			fw.GetStarted (GameManager.Instance.player.transform.localScale.x < 0, new Vector2(1f, 0.8f));

			fw = PoolManager.Instance.FireWheelPool.GetPooledObject ().GetComponent<FireWheel> ();
			fw.gameObject.SetActive (true);
			fw.transform.position = spawnPoint;
			fw.transform.SetParent (PoolManager.Instance.FireWheelPool.transform);
			fw.GetStarted (GameManager.Instance.player.transform.localScale.x < 0, new Vector2(1f, 0.5f));

			GameManager.Instance.DecreaseMana (5);
			SoundManager.Instance.PlaySound (SoundManager.Instance.fire_skill);
		} else if (skillType == ItemType.FireWheelShield) {
			GameManager.Instance.player.OnUseFireWheelSkill ();
		}
	}

	/// <summary>
	/// Returns true and deducts 5 mana only when JumpAndSlash is held and affordable; with 4 mana
	/// it returns false and nothing changes.
	/// </summary>
	public bool CheckToUseJumpAndSlashSkill () {
		if (skillType == ItemType.JumpAndSlash && GameManager.Instance.Mana >= 5) {
			GameManager.Instance.DecreaseMana (5);
			return true;
		} else {
			return false;
		}
	}

	void OnCheckToShowButtonSkill (IMessage msg) {
		// Uses the same costs as OnPlayerUseSkill, so the button hides for JumpAndSlash,
		// FireWheelShield and None, and for ThrowingStar below 3 mana.
		if ((skillType == ItemType.ThrowingStar && GameManager.Instance.Mana >= 3) 
			|| (skillType == ItemType.ReturnThrowingStar && GameManager.Instance.Mana >= 5) 
			|| (skillType == ItemType.FireSkill && GameManager.Instance.Mana >= 5)
        ) {
			GameManager.Instance.GetUIButtonManager.buttonSkill.SetActive (true);
		} else {
			GameManager.Instance.GetUIButtonManager.buttonSkill.SetActive (false);
		}
	}

	public void OnRemoveSkillItem (IMessage msg) {
		skillType = ItemType.None;
		itemImage.gameObject.SetActive (false);
	}

	/// <summary>
	/// Unlike OnRemoveSkillItem, this clears the held skill only when it is the shield.
	/// </summary>
	public void CheckToRemoveFireWheelShield () {
		if (skillType == ItemType.FireWheelShield) {
			skillType = ItemType.None;
			itemImage.gameObject.SetActive (false);
		}
	}

	Sprite GetItemSpriteType (ItemType itemType) {

        // None has no sprite and returns null before either array is indexed.
        if (itemType == ItemType.None)
		{
			return null;
		}
		
		if (FirebaseManager.Instance.NeedFakeStatus()) {
			return sprItemsFake[(int)itemType];
		} else {
			return sprItems[(int)itemType];
		}
	}
}
