// The start: loads the game's scene, then plays the engine's part for commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30;
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        var scene = GameScene.Load();
        EngineHost.RunFrame(Frame);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
            {
                continue;
            }
            string cmd = parts[0], arg = parts.Length > 1 ? parts[1].Trim() : "";
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (cmd == "quit")
                {
                    return;
                }
                if (cmd == "look")
                {
                    Look(scene);
                    continue;
                }
                if (cmd == "wait")
                {
                    for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame); i > 0 && !quit; i--)
                    {
                        EngineHost.RunFrame(Frame);
                    }
                    continue;
                }
                Run(scene, cmd, arg);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
            {
                Console.WriteLine("bad command: " + e.Message);
                continue;
            }
            EngineHost.RunFrame(Frame);
        }
    }

    static void Run(GameScene scene, string cmd, string arg)
    {
        switch (cmd)
        {
            case "click":
                var b = scene[arg].GetComponent<Button>();
                if (b == null || !b.gameObject.activeInHierarchy || !b.interactable)
                {
                    Console.WriteLine(arg + " is not pressable");
                    return;
                }
                b.onClick.Invoke();
                break;
            case "hold":
            case "let":
                if (cmd == "hold" && !scene[arg].activeInHierarchy)
                {
                    Console.WriteLine(arg + " is not pressable");
                    return;
                }
                scene.Hold[arg](cmd == "hold");
                break;
            case "key":
                EngineHost.PressKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "keyup":
                EngineHost.ReleaseKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "background":
            case "foreground":
                EngineHost.SendApplicationPause(cmd == "background");
                break;
            case "skipvideo":
                UnityEngine.Advertisements.Advertisement.closeNextVideoEarly = true;
                GoogleMobileAds.Api.RewardBasedVideoAd.closeNextVideoEarly = true;
                break;
            default:
                Console.WriteLine("unknown command: " + cmd);
                break;
        }
    }

    static string Pos(Component c)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", c.transform.position.x, c.transform.position.y);
    }

    static void Look(GameScene scene)
    {
        foreach (string p in GameScene.Panels.Where(p => scene[p].activeInHierarchy))
        {
            var texts = scene[p].GetComponentsInChildren<Text>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.name + " \"" + t.text + "\"");
            var img = scene[p].GetComponent<Image>();
            Console.WriteLine("  panel " + p + (img != null ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:0.00})", img.color.a) : "") + (texts.Any() ? ": " + string.Join(", ", texts) : ""));
        }
        var buttons = scene.Objects.Values.Select(g => g.GetComponent<Button>()).Where(b => b != null && b.gameObject.activeInHierarchy && b.interactable);
        Console.WriteLine("  pressable: " + string.Join(" ", buttons.Select(b => b.gameObject.name + (b.image.sprite != null ? "[" + b.image.sprite.name + "]" : ""))));
        var gm = GameManager.Instance;
        if (scene["MapUI"].activeInHierarchy)
        {
            var item = scene["imgItem"].GetComponent<Image>();
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  hud: health {0:0.00}, boss {1:0.00}, held item {2}, map {3}, time scale {4}",
                scene["imgPlayerHealth"].GetComponent<Image>().fillAmount, scene["imgBossHealth"].GetComponent<Image>().fillAmount,
                item.gameObject.activeInHierarchy && item.sprite != null ? item.sprite.name : "none", gm.GetSceneManager.CurrentSceneIndex, Time.timeScale));
        }
        var pl = gm.player;
        Console.WriteLine("  " + pl.gameObject.name + ": " + (pl.gameObject.activeInHierarchy ? Pos(pl) + " state " + (string.IsNullOrEmpty(pl.GetComponent<Animator>().CurrentStateName) ? "none" : pl.GetComponent<Animator>().CurrentStateName) + (pl.transform.localScale.x < 0 ? " facing left" : "") : "hidden"));
        var actors = UnityEngine.Object.FindObjectsOfType<Enemy>().Select(e => (Component)e)
            .Concat(UnityEngine.Object.FindObjectsOfType<Boss>()).Concat(UnityEngine.Object.FindObjectsOfType<ItemHolder>()).Concat(UnityEngine.Object.FindObjectsOfType<Item>()).Concat(UnityEngine.Object.FindObjectsOfType<Explosion>());
        if (actors.Any())
        {
            Console.WriteLine("  actors: " + string.Join(", ", actors.Select(a => a.GetType().Name + (a is Enemy ? " " + a.gameObject.name.Replace("prefab", "").Replace("(Clone)", "") : "") + " " + Pos(a))));
        }
        var cam = gm.GetFollowingCamera();
        Console.WriteLine("  camera: " + (scene["homeCamera"].activeInHierarchy ? "home" : "following " + Pos(cam)));
        var music = scene["MusicManager"].GetComponent<AudioSource>();
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  music: {0}, volume {1:0.##}", music.isPlaying && music.clip != null ? music.clip.name : "none", music.volume));
    }
}
