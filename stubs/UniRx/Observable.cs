// Stand-in for UniRx: a one-shot timer in real (unscaled) time whose action runs on the frame loop, from the frame after it was made.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        private static readonly List<TimerSource> s_timers = new List<TimerSource>();

        static Observable()
        {
            EngineHost.Ticked += Tick;
            EngineHost.Cleared += s_timers.Clear;
        }

        public static TimerSource Timer(TimeSpan dueTime)
        {
            return new TimerSource(dueTime);
        }

        private static void Tick()
        {
            foreach (TimerSource timer in s_timers.ToArray())
            {
                if (timer.m_startFrame == EngineHost.FrameCount || !s_timers.Contains(timer))
                {
                    continue;
                }
                timer.m_remaining -= Time.unscaledDeltaTime;
                if (timer.m_remaining <= 1e-5 && s_timers.Remove(timer))
                {
                    timer.m_onNext(0L);
                }
            }
        }

        public class TimerSource
        {
            internal double m_remaining;
            internal int m_startFrame;
            internal Action<long> m_onNext;

            internal TimerSource(TimeSpan dueTime)
            {
                m_remaining = dueTime.TotalSeconds;
            }

            /// <summary>
            /// Subscribe returns nothing here, so a pending timer cannot be cancelled, unlike
            /// UniRx, whose Subscribe returns an IDisposable that stops it.
            /// </summary>
            public void Subscribe(Action<long> onNext)
            {
                TimerSource timer = new TimerSource(TimeSpan.FromSeconds(m_remaining));
                timer.m_startFrame = EngineHost.FrameCount;
                timer.m_onNext = onNext;
                s_timers.Add(timer);
            }
        }
    }
}
