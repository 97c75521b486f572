/*
 * Drives the menu, shop and pause screens by pressing named buttons, then checks which objects are
 * shown, the logged ad and store calls, and saved PlayerPrefs. AssertPaused checks three things
 * together. When paused, the pause dialog and the more-games panel are active and timeScale is 0;
 * when not paused, all three are reversed. The shop test flips the TestStore and
 * RewardBasedVideoAd switches part-way through, so its steps must run in the order written.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    void AssertPaused(bool paused)
    {
        Assert.Equal(paused, Active("PauseDialog"));
        Assert.Equal(paused, Active("MoreGames"));
        Assert.Equal(paused ? 0f : 1f, Time.timeScale);
    }

    [Fact]
    public void PauseButtonAndBackgroundPauseAndResumeRestores()
    {
        StartMap();
        Click("btnPause");
        AssertPaused(true);
        Click("btnResume");
        AssertPaused(false);
        // An application pause followed by one frame must give the same pause state as the pause
        // button does.
        EngineHost.SendApplicationPause(true);
        Frame();
        AssertPaused(true);
        Click("btnResume");
        AssertPaused(false);

        // A shown interstitial stays on screen until it is closed.
        AdmobManager.Instance.ShowAd();
        Frame();
        Assert.True(Logged("Interstitial: HandleOnAdClosed"));
    }

    [Fact]
    public void OnIPhoneTheAdsAskForTheIosUnits()
    {
        // The platform is set before the map starts, so the ad loads logged after the shop's video
        // button is pressed use the iOS unit ids.
        EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
        PlayerPrefs.SetInt("unlock_map", 1);
        StartMap("btnMap1");
        Click("btnShop");
        Click("btnVideoHealth");
        Assert.True(Logged("InterstitialAd.LoadAd interstitial-example-ios"));
        Assert.True(Logged("RewardBasedVideoAd.LoadAd rewarded-example-ios"));
    }

    [Fact]
    public void ShopPricesPurchasesAndRewardVideos()
    {
        PlayerPrefs.SetInt("unlock_map", 1);
        StartMap("btnMap1");
        Click("btnShop");
        Assert.Equal("$1.49", Text("txtRemoveAdsPrice"));
        Assert.Equal("$2.99", Text("txtUnlimitedEnergyPrice"));
        // ApprovePurchases is still unset, so the purchase does not complete: the shop stays open,
        // the button stays usable, the image stays white and remove_ads stays 0.
        Click("btnBuyRemoveAds");
        Assert.True(Active("Shop"));
        Assert.True(Get<Button>("btnBuyRemoveAds").interactable);
        Assert.Equal(Color.white, Get<Image>("imgRemoveAds").color);
        Assert.Equal(0, PlayerPrefs.GetInt("remove_ads"));

        // The flag affects only the fire-wheel video, which is closed early and grants nothing, so
        // mana stays at 00. The boomerang video after it plays fully, closes the shop, equips the
        // item and adds 25 mana.
        RewardBasedVideoAd.closeNextVideoEarly = true;
        Click("btnVideoFireWheel");
        Assert.True(Active("Shop"));
        Assert.False(Active("imgItem"));
        Assert.Equal("-00", Text("txtMana"));
        Click("btnVideoBoomerang");
        Assert.False(Active("Shop"));
        Assert.Equal("item_ReturnThrowingStar", Get<Image>("imgItem").sprite.name);
        Assert.Equal("-25", Text("txtMana"));

        TestStore.ApprovePurchases = true;
        Click("btnShop");
        Click("btnBuyRemoveAds");
        Assert.False(Get<Button>("btnBuyRemoveAds").interactable);
        Assert.NotEqual(Color.white, Get<Image>("imgRemoveAds").color);
        Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
        TestStore.ApprovePurchases = false;
        // Approvals are off and the store already owns unlimited_energy, so the disabled button
        // and mana of 99 can only come from calling restore directly.
        TestStore.Own("unlimited_energy");
        ShopManager.Instance.PressButtonRestorePurchaseIOS();
        Assert.False(Get<Button>("btnBuyUnlimitedEnergy").interactable);
        Assert.Equal("-99", Text("txtMana"));
    }

    [Fact]
    public void PauseFillsMoreGamesSlotsWhoseClicksOpenTheirLinks()
    {
        StartMap();
        Click("btnPause");
        Assert.Equal("Example Puzzle", Text("txtMoreGameLeft"));
        Assert.Equal("Example Racer", Text("txtMoreGameRight"));
        Assert.Equal("icon_racer", Get<Image>("btnMoreGameRight").sprite.texture.name);
        Click("btnMoreGameLeft");
        Assert.True(Logged("OpenURL: market://details?id=com.example.puzzle"));
        Click("btnMoreGameRight");
        Assert.True(Logged("OpenURL: market://details?id=com.example.racer"));
    }
}
