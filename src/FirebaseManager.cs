/*
 * Exposes remote config values as typed properties and reads a fake status once at startup. Each
 * property looks its key up in the RemoteConfigManager singleton on every access, so callers see
 * whatever that manager currently holds. Start fetches the status and broadcasts
 * OnChangeSpriteByFake; NeedFakeStatus, which ItemManager uses to pick sprite sets, stays false
 * until then.
 */
using UnityEngine;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using ValneRix.Tools;
using com.ootii.Messages;

public class FirebaseManager : MonoBehaviour {
	private static FirebaseManager _instance;

	public static FirebaseManager Instance {
		get {
			return _instance;
		}
	}

	private readonly string REMOVE_ADS_PRICE = "remove_ads_price";
	private readonly string INFINITIVE_ENERGY_PRICE = "infinitive_energy_price";
	private readonly string VIDEO_ADS_TYPE = "video_ads_type";
	private readonly string EXIT_VIDEO_ADS_BY_TIME = "exit_video_ads_by_time";
    private readonly string PLAYER_HEALTH = "player_health";

    public string RemoveAdsPrice {
		get {
			return PersistentSingleton<RemoteConfigManager>.Instance.GetValue (REMOVE_ADS_PRICE).StringValue;
		}
	}

	public string InfinitiveEnergyPrice {
		get {
			return PersistentSingleton<RemoteConfigManager>.Instance.GetValue (INFINITIVE_ENERGY_PRICE).StringValue;
		}
	}

	public string VideoAdsType {
		get {
			return PersistentSingleton<RemoteConfigManager>.Instance.GetValue (VIDEO_ADS_TYPE).StringValue;
		}
	}

	public string ExitVideoAdsByTime {
		get {
			return PersistentSingleton<RemoteConfigManager>.Instance.GetValue (EXIT_VIDEO_ADS_BY_TIME).StringValue;
		}
	}

    public int PlayerHealth {
        get {
            // The config value is read as a long and narrowed to int.
            return (int)PersistentSingleton<RemoteConfigManager>.Instance.GetValue (PLAYER_HEALTH).LongValue;
        }
    }

    void Awake () {
		_instance = this;
	}

	/// <summary>
	/// -100 marks the status as not yet fetched, so Start reads it and sends the message only once.
	/// </summary>
	private int fakeStatus = -100;

	// Use this for initialization
	void Start ()
	{
		if (fakeStatus == -100) {
			fakeStatus = PersistentSingleton<RemoteConfigManager>.Instance.GetFakeStatus ();
			MessageDispatcher.SendMessage (EventID.UIManager.OnChangeSpriteByFake.ToString ());
		}
	}

	public bool NeedFakeStatus () {
		return fakeStatus == 1;
	}
}
