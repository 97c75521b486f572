// Stand-in for Unity's engine (UnityEngine): keys pressed and released by the host, seen during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        internal static void NextFrame()
        {
            Move(pressed, down);
            Move(released, up);
        }

        internal static void Clear()
        {
            pressed.Clear();
            released.Clear();
            NextFrame();
        }

        private static void Move(HashSet<KeyCode> from, HashSet<KeyCode> to)
        {
            to.Clear();
            to.UnionWith(from);
            from.Clear();
        }
    }
}
