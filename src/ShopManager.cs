/*
 * Runs two purchasable upgrades and the rewarded video ads. Purchase flags are loaded from
 * PlayerPrefs in Awake; a purchase-success callback sets its flag, greys out the matching buttons,
 * persists the flag and logs the purchase. ShowRewardedVideoAds records which reward was asked
 * for, then shows a video from whichever of two ad providers has one loaded, with
 * FirebaseManager's VideoAdsType deciding which provider is tried first. The Unity Ads callbacks
 * wired in Awake forward completion, skip or failure to OnRewardedVideo or OnSkipRewardedVideo.
 * Those methods use the recorded type to grant the reward or restore the screen, so the type must
 * be set before any video plays.
 */
using UnityEngine;
using UnityEngine.Events;
using com.ootii.Messages;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using ValneRix.Tools;

public class ShopManager : MonoBehaviour 
{
	private static ShopManager _instance;

	[SerializeField]
	private Button btnRemoveAds = null;
	[SerializeField]
	private Button btnRemoveAdsPrice = null;
	[SerializeField]
	private Image imgRemmoveAds = null;
	[SerializeField]
	private Text removeAdsPrice = null;
	[SerializeField]
	private Text removeAdsTitle = null;

	[SerializeField]
	private Button btnUnlimitedEnergy = null;
	[SerializeField]
	private Button btnUnlimitedEnergyPrice = null;
	[SerializeField]
	private Image imgUnlimitedEnergy = null;
	[SerializeField]
	private Text unlimitedEnergyPrice = null;
	[SerializeField]
	private Text unlimitedEnergyTitle = null;

    /// <summary>
    /// Matched by index to both sprite arrays, so sprButtons and sprButtonsFake each need at least
    /// imgButtons.Length entries.
    /// </summary>
    [SerializeField]
    private Image[] imgButtons = null;

    [SerializeField]
    private Sprite[] sprButtons = null;
    [SerializeField]
    private Sprite[] sprButtonsFake = null;

    /// <summary>
    /// This holds the enum's default value until ShowRewardedVideoAds first records a request. It
    /// keeps the last request even when no video could be shown.
    /// </summary>
    private RewardedVideoType rewardedType;
    private const string REMOVE_ADS = "remove_ads";
	private const string UNLIMITED_ENERGY = "unlimited_energy";
	private bool removeAds;
	private bool unlimitedEnergy;
	/// <summary>
	/// A mid grey, at about 61% of each colour channel with full opacity, used for bought items.
	/// </summary>
	Color disableColor =  new Color(0.6117647f,0.6117647f,0.6117647f,1f);

    public RewardedVideoType RewardedType
    {
        get
        {
            return rewardedType;
        }
    }

	public bool RemoveAds
	{
		get
		{
			return removeAds;
		}
	}

	public bool UnlimitedEnergy
	{
		get
		{
			return unlimitedEnergy;
		}
	}

	void Awake()
	{
		_instance = this;
		// Only a stored 1 counts as bought. A missing key reads as 0, so both upgrades start
		// unbought.
		removeAds = PlayerPrefs.GetInt(REMOVE_ADS,0) == 1;
		unlimitedEnergy = PlayerPrefs.GetInt(UNLIMITED_ENERGY,0) == 1;

		// An available item shows white art and a red price. A bought item has both buttons
		// disabled and all its parts greyed.
		btnRemoveAds.interactable = !removeAds;
		btnRemoveAdsPrice.interactable = !removeAds;
		imgRemmoveAds.color = removeAds ? disableColor : Color.white;
		removeAdsTitle.color = removeAds ? disableColor : Color.white;
		removeAdsPrice.color = removeAds ? disableColor : Color.red;

		btnUnlimitedEnergy.interactable = !unlimitedEnergy;
		btnUnlimitedEnergyPrice.interactable = !unlimitedEnergy;
		imgUnlimitedEnergy.color = unlimitedEnergy ? disableColor : Color.white;
		unlimitedEnergyTitle.color = unlimitedEnergy ? disableColor : Color.white;
		unlimitedEnergyPrice.color = unlimitedEnergy ? disableColor : Color.red;

		// Assigning with = replaces any handler already on these UnityAdsManager fields, so only
		// this instance's methods receive Unity Ads results afterwards.
		PersistentSingleton<AdmobManager>.Instance.PreLoadVideo();
		PersistentSingleton<UnityAdsManager>.Instance.onClosedUnityAds = OnFinishUnityRewardedAds;
		PersistentSingleton<UnityAdsManager>.Instance.onSkipUnityAds = OnUnityAdsSkipped;
		PersistentSingleton<UnityAdsManager>.Instance.onFailUnityAds = OnUnityAdsFailedToShow;

        MessageDispatcher.AddListener(EventID.UIManager.OnChangeSpriteByFake.ToString(), OnChangeSpriteByFake, true);
	}

    void OnChangeSpriteByFake(IMessage msg)
    {
        for(int i = 0;i < imgButtons.Length;i++)
        {
            // Each image takes the sprite at its own index from the array chosen by the current
            // status.
            imgButtons[i].sprite = FirebaseManager.Instance.NeedFakeStatus() ? sprButtonsFake[i] : sprButtons[i];
        }
    }

    public void PressButtonRestorePurchaseIOS()
    {
		PersistentSingleton<UnityIAPManager>.Instance.RestorePurchases();
    }

    public void OnBuyRemoveAdsSuccessed()
    {
		removeAds = true;
		btnRemoveAds.interactable = !removeAds;
		btnRemoveAdsPrice.interactable = !removeAds;
		imgRemmoveAds.color = removeAds ? disableColor : Color.white;
		removeAdsTitle.color = removeAds ? disableColor : Color.white;
		removeAdsPrice.color = removeAds ? disableColor : Color.red;
		// The flag is persisted after the UI update. The analytics calls below log a fixed 0.99
		// USD, whatever price text SetRemoveAdsPrice displayed.
		PlayerPrefs.SetInt(REMOVE_ADS,1);

		// Facebook log
		PersistentSingleton<FacebookManager>.Instance.LogBuyItem(REMOVE_ADS, 0.99f, "USD");
		Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.buy_removed_ads.ToString());
    }

	public void OnBuyUnlimitedEnergySuccessed()
	{
		unlimitedEnergy = true;
		btnUnlimitedEnergy.interactable = !unlimitedEnergy;
		btnUnlimitedEnergyPrice.interactable = !unlimitedEnergy;
		imgUnlimitedEnergy.color = unlimitedEnergy ? disableColor : Color.white;
		unlimitedEnergyTitle.color = unlimitedEnergy ? disableColor : Color.white;
		unlimitedEnergyPrice.color = unlimitedEnergy ? disableColor : Color.red;
		PlayerPrefs.SetInt(UNLIMITED_ENERGY,1);
		// Buying unlimited energy also grants 99 mana immediately, on top of setting the persisted
		// flag.
		GameManager.Instance.IncreaseMana(99);

		// Facebook log
		PersistentSingleton<FacebookManager>.Instance.LogBuyItem(UNLIMITED_ENERGY, 0.99f, "USD");
		Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.buy_unlimited_energy.ToString());
	}

	public void SetRemoveAdsPrice(string price)
	{
		// The store price is shown with a dollar sign prepended, so "0.99" displays as "$0.99".
		removeAdsPrice.text = "$" + price;
	}

	public void SetInfinitiveEnergyPrice(string price)
	{
		unlimitedEnergyPrice.text = "$" + price;
	}

	/// <summary>
	/// Dispatches on the type recorded by ShowRewardedVideoAds. Item rewards send OnAbsorbItem with
	/// the matching ItemType and close the shop; some also add mana (25, or 30 for Star), while
	/// Health_Recover and Fire_Shield add none. Every branch, and an unmatched type, ends with the
	/// completion logs.
	/// </summary>
	public void OnRewardedVideo()
	{
		if(rewardedType == RewardedVideoType.RestartLevel)
		{
			MessageDispatcher.SendMessage(EventID.GameManager.OnContinueLevel.ToString());
			// The back-key state is restored only if it is still WatchingVideo, the value
			// ShowRewardedVideoAds set when the video started.
			if(GameManager.Instance.SetBackKeyState == BackKeyState.WatchingVideo)
			{
				GameManager.Instance.SetBackKeyState = BackKeyState.GameScene;
			}
		}else if(rewardedType == RewardedVideoType.Health_Recover)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.RestoreHealth,0);
			GameManager.Instance.CloseShop();
		}else if(rewardedType == RewardedVideoType.Fire_Shield)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.FireWheelShield,0);
			GameManager.Instance.CloseShop();
		}else if(rewardedType == RewardedVideoType.Jump_And_Slash)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.JumpAndSlash,0);
			GameManager.Instance.IncreaseMana(25);
			GameManager.Instance.CloseShop();
		}else if(rewardedType == RewardedVideoType.Boomerang_Star)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.ReturnThrowingStar,0);
			GameManager.Instance.IncreaseMana(25);
			GameManager.Instance.CloseShop();
		}else if(rewardedType == RewardedVideoType.Fire_Wheel)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.FireSkill,0);
			GameManager.Instance.IncreaseMana(25);
			GameManager.Instance.CloseShop();
		}else if (rewardedType == RewardedVideoType.Star)
		{
			MessageDispatcher.SendMessage(this,EventID.Item.OnAbsorbItem.ToString(),ItemManager.ItemType.ThrowingStar,0);
			GameManager.Instance.IncreaseMana(30);
			GameManager.Instance.CloseShop();
		}else if(rewardedType == RewardedVideoType.Watch_Recover_Health_Video_Ads)
		{
            // This refills the player's health and then unpauses through the button manager.
            GameManager.Instance.player.ResetBlood();
            GameManager.Instance.GetUIButtonManager.PressButtonPause(false);
		}
		PersistentSingleton<FacebookManager>.Instance.LogCompleteViewVideo();
        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.video_rewarded_success.ToString());
		Debug.Log("Rewarded video success");
	}

	/// <summary>
	/// A skip for RestartLevel dismisses the continue prompt, and a skip for the health video
	/// unpauses the game. Item rewards are simply not granted. Every path logs the skip.
	/// </summary>
	public void OnSkipRewardedVideo()
	{
		if(rewardedType == RewardedVideoType.RestartLevel)
		{
			GameManager.Instance.GetUIManager.HideConTinueLevelUIWhenClickNoThanks();
		}else if(rewardedType == RewardedVideoType.Health_Recover || 
                 rewardedType == RewardedVideoType.Fire_Shield ||
		         rewardedType == RewardedVideoType.Jump_And_Slash ||
		         rewardedType == RewardedVideoType.Boomerang_Star ||
		         rewardedType == RewardedVideoType.Fire_Wheel ||
		         rewardedType == RewardedVideoType.Star)
		{
			// For items case nothing to do
		}else if(rewardedType == RewardedVideoType.Watch_Recover_Health_Video_Ads)
		{
            GameManager.Instance.GetUIButtonManager.PressButtonPause(false);
		}

        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.video_rewarded_skip.ToString());
		Debug.Log("skip rewarded video: " + rewardedType);
	}

	public void ShowRewardedVideoAds(RewardedVideoType rewardedType)
	{
		this.rewardedType = rewardedType;
		bool success = false;
		// Only the exact string "1" puts AdMob first. Any other value, including null, tries Unity
		// Ads first, and each order falls back to the other provider.
		if(FirebaseManager.Instance.VideoAdsType == "1")
		{
			if(PersistentSingleton<AdmobManager>.Instance.IsVideoLoaded())
			{
				PersistentSingleton<AdmobManager>.Instance.ShowVideoAd();
				success = true;
			}else
			if(PersistentSingleton<UnityAdsManager>.Instance.IsLoadedUnityVideoReward())
			{
				PersistentSingleton<UnityAdsManager>.Instance.ShowRewardedAd();
				success = true;
			}
		}else
		{
			if(PersistentSingleton<UnityAdsManager>.Instance.IsLoadedUnityVideoReward())
			{
				PersistentSingleton<UnityAdsManager>.Instance.ShowRewardedAd();
				success = true;
			}else
			if(PersistentSingleton<AdmobManager>.Instance.IsVideoLoaded())
			{
				PersistentSingleton<AdmobManager>.Instance.ShowVideoAd();
				success = true;
			}
		}

		// If neither provider had a video, success stays false and nothing changes, although
		// rewardedType was still overwritten. For RestartLevel, the countdown and continue UI are
		// stopped and hidden only once a video actually starts.
		if(success && RewardedType == RewardedVideoType.RestartLevel)
		{
			GameManager.Instance.GetUIManager.StopCoroutineCountDownContinueLevelTime();
			GameManager.Instance.GetUIManager.HideContinueLevelUI();
			GameManager.Instance.SetBackKeyState = BackKeyState.WatchingVideo;
		}
	}

	public bool HasRewardVideoToShow()
	{
		// True when either provider has a video loaded, which matches the fallback in
		// ShowRewardedVideoAds.
		return PersistentSingleton<AdmobManager>.Instance.IsVideoLoaded() || PersistentSingleton<UnityAdsManager>.Instance.IsLoadedUnityVideoReward();
	}

	/// <summary>
	/// These handlers forward through the static Instance rather than this, so the most recently
	/// awakened ShopManager handles the result.
	/// </summary>
	void OnFinishUnityRewardedAds()
	{
		Instance.OnRewardedVideo();
	}

	void OnUnityAdsSkipped()
	{
		Instance.OnSkipRewardedVideo();
	}

	/// <summary>
	/// A video that fails to show is handled exactly like a skip.
	/// </summary>
	void OnUnityAdsFailedToShow()
	{
		Instance.OnSkipRewardedVideo();
	}

	public static ShopManager Instance{
		get{
			return _instance;
		}
	}
}
