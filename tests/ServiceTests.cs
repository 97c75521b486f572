/*
 * Starts the loaded scene's service managers and checks their effects through logged lines, the
 * scene choices that follow from PlayerPrefs, and a few utility classes. LoadSubmittedOn sets the
 * file host's submitDate before the first frame and then taps to play. With nothing cached, the
 * map buttons shown therefore follow that date. The last test covers a singleton that destroys its
 * second instance, reuse in the LogText free list, and ObjectPooler growth.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using LogText = com.ootii.Utilities.Debug.LogText;

public class ServiceTests : GameTest
{
    void LoadSubmittedOn(DateTime date)
    {
        scene = GameScene.Load();
        Get<FileHostManager>("FileHostManager").submitDate = date.ToString("dd/MM/yyyy");
        Frame();
        Click("btnTapToPlay");
        Wait(1);
    }

    [Fact]
    public void CachedFakeStatusSwapsMapButtonsPlayerAndPools()
    {
        // A cached "1" on its own is enough to select the Fake map button, playerFake, the
        // Fake-named item holders and the fake video sprite.
        PlayerPrefs.SetString("FAKE_STATUS", "1");
        StartMap("btnMapFake0");
        Assert.False(Active("btnMap0"));
        Assert.True(Active("playerFake"));
        Assert.False(Active("player"));
        ItemHolder[] holders = UnityEngine.Object.FindObjectsOfType<ItemHolder>();
        Assert.NotEmpty(holders);
        Assert.All(holders, h => Assert.Contains("Fake", h.name));
        Assert.Equal("video_fake_Health", Get<Image>("btnVideoHealth").sprite.name);
    }

    [Fact]
    public void WithNothingCachedTheSubmitDateDecides()
    {
        LoadSubmittedOn(DateTime.Now);
        Assert.True(Active("btnMapFake0"));
        Assert.False(Active("btnMap0"));
        EngineHost.ClearWorld();
        // Clearing PlayerPrefs keeps any FAKE_STATUS cached during the first load out of the
        // second, so the 14-day-old date decides.
        PlayerPrefs.DeleteAll();
        LoadSubmittedOn(DateTime.Now.AddDays(-14));
        Assert.True(Active("btnMap0"));
        Assert.False(Active("btnMapFake0"));
    }

    [Fact]
    public void ServicesStartAndFetchedSettingsReplaceDefaults()
    {
        scene = GameScene.Load();
        // Before the first frame the price is the default 0.99; one frame later the fetched 1.49
        // has replaced it.
        Assert.Equal("0.99", FirebaseManager.Instance.RemoveAdsPrice);
        Frame();
        Assert.Equal("1.49", FirebaseManager.Instance.RemoveAdsPrice);
        Assert.Equal(3, FirebaseManager.Instance.PlayerHealth);
        Assert.True(Logged("FileHostManager FetchData Done:0"));
        Click("btnTapToPlay");
        Assert.True(Logged("FirebaseAnalytics.LogEvent tap_to_play"));
        Wait(3.1f);
        Assert.True(Logged("FacebookManager OnInitCompleteCalled"));
        Assert.True(Logged("OneSignal started with app id onesignal-example"));
        Func<bool> titles = () => Logged("Example Puzzle") && Logged("Example Racer") && Logged("Example Runner");
        // The loop polls up to 300 times, 10 ms apart, for about three seconds, advancing a frame
        // each time until all three titles have been logged.
        for (int i = 0; i < 300 && !titles(); i++)
        {
            Thread.Sleep(10);
            Frame();
        }
        Assert.True(titles());
    }

    [Fact]
    public void SingletonLogTextPoolAndObjectPooler()
    {
        var first = new GameObject("first").AddComponent<GameUtilCallbackManager>();
        var second = new GameObject("second").AddComponent<GameUtilCallbackManager>();
        Assert.True(second == null);
        Assert.Same(first, GameUtilCallbackManager.Instance);

        LogText text = LogText.Allocate("x", 1, 2);
        // Release returns the text to the free list and adds one to Length. The next Allocate with
        // no arguments hands back that same object, reset to empty text at 0, 0.
        int free = LogText.Length;
        LogText.Release(text);
        Assert.Equal(free + 1, LogText.Length);
        LogText again = LogText.Allocate();
        Assert.Same(text, again);
        Assert.Equal((string.Empty, 0, 0), (again.Text, again.X, again.Y));

        var go = new GameObject("pool");
        go.SetActive(false);
        var pool = go.AddComponent<ObjectPooler>();
        pool.pooledObject = new GameObject("thing");
        pool.pooledAmount = 1;
        // With willGrow off and the only pooled object activated by the caller, no object is free
        // and GetPooledObject returns null. Turning willGrow on creates a second object, so
        // Pooler.Count becomes 2.
        pool.willGrow = false;
        go.SetActive(true);
        GameObject handed = pool.GetPooledObject();
        Assert.False(handed.activeSelf);
        handed.SetActive(true);
        Assert.True(pool.GetPooledObject() == null);
        pool.willGrow = true;
        Assert.NotSame(handed, pool.GetPooledObject());
        Assert.Equal(2, pool.Pooler.Count);
    }
}
