// Stand-in for LeanTween: one alpha tween of an Image, advanced by LeanTween on the frame loop.
using System;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    private readonly Image m_image;
    private readonly float m_from;
    private readonly float m_to;
    private readonly float m_time;
    private readonly int m_startFrame = EngineHost.FrameCount;
    private float m_elapsed;
    private LeanTweenType m_ease = LeanTweenType.linear;
    private bool m_ignoreTimeScale;
    private Action m_onComplete;

    internal LTDescr(Image image, float to, float time)
    {
        m_image = image;
        m_from = image.color.a;
        m_to = to;
        m_time = time;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        m_ease = ease;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool ignoreTimeScale)
    {
        m_ignoreTimeScale = ignoreTimeScale;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        m_onComplete = onComplete;
        return this;
    }

    // Advances one frame; true when the tween has ended.
    internal bool Advance()
    {
        if (m_startFrame == EngineHost.FrameCount)
        {
            return false;
        }
        m_elapsed += m_ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = m_elapsed >= m_time - 1e-5f ? 1f : m_elapsed / m_time;
        float eased = m_ease == LeanTweenType.easeInCirc ? 1f - MathF.Sqrt(1f - t * t) : t;
        Color color = m_image.color;
        m_image.color = new Color(color.r, color.g, color.b, m_from + (m_to - m_from) * eased);
        return t >= 1f;
    }

    internal void Complete()
    {
        if (m_onComplete != null)
        {
            m_onComplete();
        }
    }
}
