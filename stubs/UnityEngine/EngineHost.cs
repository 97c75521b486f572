// Stand-in for Unity's engine (UnityEngine): stand-in-only entry for the host, running the frame loop.
using System;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static event Action Ticked;
        public static event Action Cleared;

        public static int FrameCount => Time.frameCount;

        /// <summary>
        /// Frames follow Unity's usual order, but there is no fixed-time step, so triggers are
        /// checked once per frame rather than once per physics step.
        /// </summary>
        public static void RunFrame(float realSeconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = realSeconds;
            Time.deltaTime = realSeconds * Time.timeScale;
            Time.scaledTime += Time.deltaTime;
            Time.realTime += realSeconds;
            Input.NextFrame();
            foreach (MonoBehaviour b in GameObject.AllComponents<MonoBehaviour>())
            {
                if (b.isOn && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            Physics2D.UpdateTriggers();
            Send("Update");
            Coroutine.RunAll(false);
            Raise(Ticked);
            Animator.AdvanceAll();
            Send("LateUpdate");
            Coroutine.RunAll(true);
        }

        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            Input.released.Add(key);
        }

        /// <summary>The device the game runs on; a cleared world is on Android again.</summary>
        public static void SetPlatform(RuntimePlatform platform)
        {
            Application.platform = platform;
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (MonoBehaviour b in GameObject.AllComponents<MonoBehaviour>())
            {
                if (b.isOn)
                {
                    b.Call("OnApplicationPause", paused);
                }
            }
        }

        /// <summary>
        /// Marks everything destroyed without calling OnDisable or OnDestroy, unlike a Unity scene
        /// unload, which calls them.
        /// </summary>
        public static void ClearWorld()
        {
            foreach (GameObject g in GameObject.all)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
            GameObject.all.Clear();
            Coroutine.running.Clear();
            Physics2D.contacts.Clear();
            Time.scaledTime = Time.realTime = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Application.platform = RuntimePlatform.Android;
            Input.Clear();
            Raise(Cleared);
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour b in GameObject.AllComponents<MonoBehaviour>())
            {
                if (b.isOn && b.started)
                {
                    b.Call(message);
                }
            }
        }

        private static void Raise(Action handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (Action handler in handlers.GetInvocationList())
            {
                try
                {
                    handler();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
