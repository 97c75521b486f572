// Stand-in for Unity's engine (UnityEngine): script components, their messages (found by name) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        [NonSerialized] internal bool awoken, started, isOn;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            Coroutine.running.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Coroutine.running)
            {
                if (ReferenceEquals(c.owner, this) && c.routine == routine)
                {
                    c.done = true;
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Coroutine.running)
            {
                if (ReferenceEquals(c.owner, this))
                {
                    c.done = true;
                }
            }
        }

        internal override void Sync()
        {
            if (destroyed)
            {
                return;
            }
            bool active = gameObject.activeInHierarchy;
            if (!active)
            {
                StopAllCoroutines();
            }
            else if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            bool on = !destroyed && awoken && enabled && gameObject.activeInHierarchy;
            if (on != isOn)
            {
                isOn = on;
                Call(on ? "OnEnable" : "OnDisable");
            }
        }

        internal override void Die()
        {
            StopAllCoroutines();
            if (isOn)
            {
                isOn = false;
                Call("OnDisable");
            }
            if (awoken)
            {
                Call("OnDestroy");
            }
            destroyed = true;
        }

        internal bool Call(string method, object arg = null)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                }
                methods[(type, method)] = m;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                // A Start or other message declared as returning IEnumerator is invoked, but its
                // enumerator is dropped, so its body never runs. Unity instead runs such a method
                // as a coroutine.
                m.Invoke(this, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
            return true;
        }
    }
}
