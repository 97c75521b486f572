/*
 * Checks rules that can be seen directly or with short play-throughs: message dispatch order,
 * replay scene indices, unlock progress, the rate-dialog counter, the marker pass-through chance,
 * typed config values and the fake status. Listener records every message it receives, so a test
 * can inspect its fields. KillBoss starts a map, moves the player to x 52.5, attacks five times
 * 0.4 s apart and then waits 5 s. The rate test calls it twice with ClearWorld in between, so
 * PlayerPrefs carry over from the first call to the second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using com.ootii.Messages;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    class Listener : MonoBehaviour
    {
        public List<IMessage> got = new List<IMessage>();

        public void On(IMessage msg)
        {
            got.Add(msg);
        }
    }

    /// <summary>Handlers run at once in the order added; sender, recipient and data ride on the message; a handler
    /// added during a dispatch waits for the next one; a destroyed target's handler is dropped.</summary>
    [Fact]
    public void DispatcherRunsHandlersInOrderAndDropsDestroyedTargets()
    {
        string type = "RuleTests.Dispatch";
        var order = new List<string>();
        var gone = new GameObject("gone").AddComponent<Listener>();
        var kept = new GameObject("kept").AddComponent<Listener>();
        MessageDispatcher.AddListener(type, gone.On);
        MessageDispatcher.AddListener(type, m => order.Add("a"));
        // This handler adds "late" only on its first run, when order holds just a and b; on the
        // second run the count is 5, so only one extra handler is ever added.
        MessageDispatcher.AddListener(type, m =>
        {
            order.Add("b");
            if (order.Count == 2)
            {
                MessageDispatcher.AddListener(type, n => order.Add("late"));
            }
        }, true);
        MessageDispatcher.AddListener(type, kept.On);
        MessageDispatcher.AddListener(type, m => order.Add("c"));
        object sender = new object();
        MessageDispatcher.SendMessage(sender, SceneIndex.STAGE_3_1, type, 42);
        Assert.Equal(new[] { "a", "b", "c" }, order);
        IMessage msg = kept.got[0];
        Assert.Equal((type, sender, (object)SceneIndex.STAGE_3_1, (object)42), (msg.Type, msg.Sender, msg.Recipient, msg.Data));
        UnityEngine.Object.Destroy(gone.gameObject);
        // The single-argument send carries no data, as the null check on kept's second message
        // shows.
        MessageDispatcher.SendMessage(type);
        Assert.Equal(new[] { "a", "b", "c", "a", "b", "c", "late" }, order);
        Assert.Single(gone.got);
        Assert.Null(kept.got[1].Data);
    }

    /// <summary>Replay goes back to stage 1 of a sub-level; loading a map only moves unlock_map forward.</summary>
    [Fact]
    public void ReplayIndexAndUnlockOnlyForward()
    {
        // unlock_map starts at 2, so loading map 1 must leave it at 2. It reaches 3 only after the
        // map presses in the loop below.
        PlayerPrefs.SetInt("unlock_map", 2);
        Load();
        Click("btnTapToPlay");
        Wait(1);
        Click("btnMap1");
        Wait(3);
        Assert.Equal(2, PlayerPrefs.GetInt("unlock_map"));
        Hold("btnRight", true);
        Wait(1);
        Hold("btnRight", false);
        Wait(6);
        // Walking right moves play from 2-1-1 to 2-1-2. After the timeout death, replay returns to
        // 2-1-1, not to the stage where the player died.
        Assert.Equal("STAGE-2-1-2", Text("txtStage"));
        Get<Player>("player").OnDieWhenTimeOut();
        Wait(1.5f);
        Click("btnReplay");
        Wait(3);
        Assert.Equal("STAGE-2-1-1", Text("txtStage"));
        var sm = Get<SceneManager>("SceneManager");
        // Each key is a scene opened through its map button, and each value is the replay index
        // expected for it. Later stages map to their sub-level's first stage, FAKE stages map to
        // their FAKE first stage, and first stages and STAGE_3_1 map to themselves.
        var cases = new Dictionary<SceneIndex, SceneIndex>
        {
            [SceneIndex.STAGE_2_1_3] = SceneIndex.STAGE_2_1_1, [SceneIndex.STAGE_2_2_2] = SceneIndex.STAGE_2_2_1,
            [SceneIndex.STAGE_2_2_3] = SceneIndex.STAGE_2_2_1, [SceneIndex.STAGE_2_1_2_FAKE] = SceneIndex.STAGE_2_1_1_FAKE,
            [SceneIndex.STAGE_2_1_3_FAKE] = SceneIndex.STAGE_2_1_1_FAKE, [SceneIndex.STAGE_2_2_2_FAKE] = SceneIndex.STAGE_2_2_1_FAKE,
            [SceneIndex.STAGE_2_2_3_FAKE] = SceneIndex.STAGE_2_2_1_FAKE, [SceneIndex.STAGE_3_1] = SceneIndex.STAGE_3_1,
            [SceneIndex.STAGE_2_2_1] = SceneIndex.STAGE_2_2_1, [SceneIndex.STAGE_1_1_FAKE] = SceneIndex.STAGE_1_1_FAKE,
        };
        foreach (var c in cases)
        {
            Get<UIButtonManager>("UIButtonManager").PressedButtonMap((int)c.Key);
            Frame();
            Assert.Equal(c.Value, sm.GetReplaySceneIndex());
        }
        Assert.Equal(3, PlayerPrefs.GetInt("unlock_map"));
    }

    void KillBoss()
    {
        StartMap();
        Get<Player>("player").SetPlayerPosition(new Vector3(52.5f, 2, 0));
        for (int i = 0; i < 5; i++)
        {
            Click("btnAttack");
            Wait(0.4f);
        }
        Wait(5);
    }

    /// <summary>The boss's death offers the rate dialog while rate_time is under 3, counting each offer.</summary>
    [Fact]
    public void RateDialogIsOfferedThreeTimesAtMost()
    {
        // Starting at 2, the first boss death shows the dialog and raises the count to 3. The
        // second death finds 3, shows nothing, moves on to STAGE-2-1-1 and leaves the count at 3.
        PlayerPrefs.SetInt("rate_time", 2);
        KillBoss();
        Assert.True(Active("RateDialog"));
        Assert.Equal(3, PlayerPrefs.GetInt("rate_time"));
        EngineHost.ClearWorld();
        KillBoss();
        Assert.False(Active("RateDialog"));
        Wait(3);
        Assert.Equal("STAGE-2-1-1", Text("txtStage"));
        Assert.Equal(3, PlayerPrefs.GetInt("rate_time"));
    }

    [Fact]
    public void MarkerPassesNeverAtZeroAndAlwaysAtHundred()
    {
        // A fresh marker fails all 500 draws; once passThroughPercent is set to 100, it passes all
        // 500.
        var marker = new GameObject("marker").AddComponent<ChangeEnemyDirection>();
        for (int i = 0; i < 500; i++)
        {
            Assert.False(marker.CanPassThrough());
        }
        GameScene.Set(marker, "passThroughPercent", 100);
        for (int i = 0; i < 500; i++)
        {
            Assert.True(marker.CanPassThrough());
        }
    }

    /// <summary>Each data type gives its typed value; floats read the same whatever the device's culture.</summary>
    [Fact]
    public void ConfigValueIsTypedByItsDataType()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture uses a comma as the decimal separator, so reading "0.99" as 0.99 shows
        // the float parse does not depend on the current culture. The finally block restores the
        // culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            object Value(string value, FirebaseConfigValue.DataType type) => new FirebaseConfigValue { value = value, dataType = type }.getValue();
            Assert.Equal(3, Value("3", FirebaseConfigValue.DataType.Int));
            Assert.Equal("0.99", Value("0.99", FirebaseConfigValue.DataType.String));
            Assert.Equal(0.99f, Value("0.99", FirebaseConfigValue.DataType.Float));
            Assert.Equal(true, Value("True", FirebaseConfigValue.DataType.Bool));
            Assert.Equal(false, Value("false", FirebaseConfigValue.DataType.Bool));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>With nothing cached, fake under 14 days after submitting; a cached number wins; a cached non-number is fake
    /// and logged.</summary>
    [Fact]
    public void FakeStatusFollowsSubmitDateUnlessCached()
    {
        var go = new GameObject("host");
        // Components added to an inactive GameObject do not get Awake, so only GetFakeStatus runs
        // here.
        go.SetActive(false);
        var host = go.AddComponent<FileHostManager>();
        // Ago writes a date the given number of days back in submitDate's dd/MM/yyyy form.
        // Fourteen days back gives 0 with nothing cached.
        string Ago(int days) => DateTime.Now.AddDays(-days).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        host.submitDate = Ago(14);
        Assert.Equal(0, host.GetFakeStatus());
        PlayerPrefs.SetString("FAKE_STATUS", "yes");
        Assert.Equal(1, host.GetFakeStatus());
        Assert.True(Logged("not a number"));
        host.submitDate = Ago(13);
        // A cached "0" wins over the 13-day-old date, which on its own would count as fake.
        PlayerPrefs.SetString("FAKE_STATUS", "0");
        Assert.Equal(0, host.GetFakeStatus());
        PlayerPrefs.SetString("FAKE_STATUS", "");
        Assert.Equal(1, host.GetFakeStatus());
    }
}
