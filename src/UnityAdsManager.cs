/*
 * Initializes Unity Ads with the game id on Start. It shows the rewarded placement with
 * HandleShowResult as the callback, which calls whichever Action field matches the result and
 * skips it when that field is null.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ValneRix.Tools;

/// <summary>
/// Initializes Unity Ads and shows its rewarded video; the result goes to the Action fields the shop
/// sets.
/// </summary>
public class UnityAdsManager : PersistentSingleton<UnityAdsManager>
{
    [SerializeField] private string gameId;
    [SerializeField] private string rewardedPlacementId;

    public Action onClosedUnityAds;
    public Action onSkipUnityAds;
    public Action onFailUnityAds;

    protected void Start()
    {
        Advertisement.Initialize(gameId);
    }

    public bool IsLoadedUnityVideoReward()
    {
        // Checked by callers before ShowRewardedAd; true when Unity Ads has an ad ready for the
        // rewarded placement.
        return Advertisement.IsReady(rewardedPlacementId);
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(rewardedPlacementId, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        // Finished calls onClosedUnityAds and Skipped calls onSkipUnityAds; any other result, such
        // as Failed, calls onFailUnityAds.
        if (result == ShowResult.Finished)
        {
            if (onClosedUnityAds != null)
            {
                onClosedUnityAds();
            }
        }
        else if (result == ShowResult.Skipped)
        {
            if (onSkipUnityAds != null)
            {
                onSkipUnityAds();
            }
        }
        else if (onFailUnityAds != null)
        {
            onFailUnityAds();
        }
    }
}
