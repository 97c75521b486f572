using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase.RemoteConfig;
using ValneRix.Tools;
using UnityEngine;

/// <summary>
/// Sets the remote settings' defaults from the scene, fetches and activates the server's values, and
/// hands out the values and the fake status.
/// </summary>
public class RemoteConfigManager : PersistentSingleton<RemoteConfigManager>
{
    [SerializeField] private List<FirebaseConfigValue> defaultValues;

    protected override void Awake()
    {
        base.Awake();
        Dictionary<string, object> defaults = new Dictionary<string, object>();
        for (int i = 0; i < defaultValues.Count; i++)
        {
            // A repeated key keeps the last value.
            defaults[defaultValues[i].key] = defaultValues[i].getValue();
        }
        // Set in Awake so values read before the fetch finishes fall back to these.
        FirebaseRemoteConfig.SetDefaults(defaults);
    }

    protected void Start()
    {
        StartCoroutine(FetchAndActivate());
    }

    /// <summary>
    /// Waits for the fetch, then activates on the main thread.
    /// </summary>
    private IEnumerator FetchAndActivate()
    {
        // TimeSpan.Zero treats cached values as expired, so the server is always asked.
        Task fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        while (!fetchTask.IsCompleted)
        {
            yield return null;
        }

        // On failure the defaults or earlier activated values stay in use.
        if (fetchTask.IsFaulted || fetchTask.IsCanceled)
        {
            Debug.Log("RemoteConfigManager fetch failed");
            yield break;
        }

        FirebaseRemoteConfig.ActivateFetched();
    }

    public ConfigValue GetValue(string key)
    {
        return FirebaseRemoteConfig.GetValue(key);
    }

    public int GetFakeStatus()
    {
        return PersistentSingleton<FileHostManager>.Instance.GetFakeStatus();
    }
}
