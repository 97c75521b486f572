// Stand-in for Unity's engine (UnityEngine): a running coroutine and the coroutine stages of the frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        private object wait;
        private int frame;
        private double until;

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            if (wait is WaitForSeconds s)
            {
                until = Time.scaledTime + s.seconds;
            }
            else if (wait is WaitForSecondsRealtime r)
            {
                until = Time.realTime + r.seconds;
            }
        }

        internal static void RunAll(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                // A yielded Coroutine or nested IEnumerator only waits one frame here, unlike
                // Unity, which waits for it to finish.
                bool ready = c.wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && c.frame < Time.frameCount && (c.wait is WaitForSeconds ? Time.scaledTime >= c.until
                        : !(c.wait is WaitForSecondsRealtime) || Time.realTime >= c.until);
                if (ready && !c.done)
                {
                    c.Step();
                }
            }
            running.RemoveAll(c => c.done);
        }
    }
}
