// Shared set-up of the tests: a fresh world, empty PlayerPrefs, the example's scene and a player's
// inputs. A script exception logged during a test fails it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected const float FRAME = 1f / 30;
    protected GameScene scene;
    readonly List<string> log = new List<string>();
    readonly List<string> exceptions = new List<string>();

    /// <summary>
    /// This points PlayerPrefs at a temporary file for each process before any test reads it, so
    /// tests never touch the user's saved settings. FilePath caches the path on first use, so this
    /// must run first.
    /// </summary>
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json"));
    }

    /// <summary>
    /// Each test starts from an empty world and empty saved settings. DeleteAll also rewrites the
    /// file as empty.
    /// </summary>
    protected GameTest()
    {
        EngineHost.ClearWorld();
        PlayerPrefs.DeleteAll();
        Application.logMessageReceived += OnLog;
    }

    /// <summary>
    /// Unhooks first, so later tests don't log into this one. Then it fails the test if any script
    /// exception was logged while it ran.
    /// </summary>
    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Assert.Empty(exceptions);
    }

    /// <summary>
    /// Locked together with Logged, so a message added during a search cannot disturb the list.
    /// </summary>
    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (log)
        {
            log.Add(condition);
            if (type == LogType.Exception)
            {
                exceptions.Add(condition + "\n" + stackTrace);
            }
        }
    }

    protected bool Logged(string part)
    {
        lock (log)
        {
            return log.Exists(line => line.Contains(part));
        }
    }

    /// <summary>
    /// One frame runs after loading, so the scene's first frame has run before the test acts.
    /// </summary>
    protected void Load()
    {
        scene = GameScene.Load();
        Frame();
    }

    /// <summary>Loads the scene and plays from home through level select into a map, past its fade-in.</summary>
    protected void StartMap(string mapButton = "btnMap0")
    {
        Load();
        Click("btnTapToPlay");
        Wait(1);
        Click(mapButton);
        Wait(3);
    }

    protected void Frame()
    {
        EngineHost.RunFrame(FRAME);
    }

    /// <summary>
    /// Steps whole frames. The 0.001 margin keeps float drift from adding a frame: Wait(1) runs 30
    /// frames, not 31, and Wait(0.5f) runs 15.
    /// </summary>
    protected void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += FRAME)
        {
            Frame();
        }
    }

    /// <summary>Runs frames until done holds, for at most a minute of game time.</summary>
    protected void Until(Func<bool> done)
    {
        for (int i = 0; i < 1800 && !done(); i++)
        {
            Frame();
        }
        Assert.True(done());
    }

    /// <summary>A touch on a button, which must be pressable.</summary>
    protected void Click(string name)
    {
        Button button = Get<Button>(name);
        Assert.True(button.gameObject.activeInHierarchy && button.interactable, name + " is not pressable");
        button.onClick.Invoke();
        Frame();
    }

    /// <summary>
    /// The frame after the change lets scripts see the new held state.
    /// </summary>
    protected void Hold(string name, bool pressed)
    {
        scene.Hold[name](pressed);
        Frame();
    }

    /// <summary>
    /// One frame runs with the key down and another after its release.
    /// </summary>
    protected void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frame();
        EngineHost.ReleaseKey(key);
        Frame();
    }

    protected T Get<T>(string name) where T : Component
    {
        return scene[name].GetComponent<T>();
    }

    protected bool Active(string name)
    {
        return scene[name].activeInHierarchy;
    }

    protected float X(string name)
    {
        return scene[name].transform.position.x;
    }

    protected string Text(string name)
    {
        return Get<Text>(name).text;
    }
}
