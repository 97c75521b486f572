// Stand-in for LeanTween: alpha tweens of UI Images, advanced on the frame loop from the frame after they were made.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
    private static readonly List<LTDescr> s_tweens = new List<LTDescr>();

    static LeanTween()
    {
        EngineHost.Ticked += Tick;
        EngineHost.Cleared += s_tweens.Clear;
    }

    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        LTDescr tween = new LTDescr(rectTransform.GetComponent<Image>(), to, time);
        s_tweens.Add(tween);
        return tween;
    }

    public static void cancelAll()
    {
        s_tweens.Clear();
    }

    private static void Tick()
    {
        foreach (LTDescr tween in s_tweens.ToArray())
        {
            if (s_tweens.Contains(tween) && tween.Advance() && s_tweens.Remove(tween))
            {
                tween.Complete();
            }
        }
    }
}
