// Stand-in for Unity's engine (UnityEngine): object visibility and saving flags.
using System;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        HideAndDontSave = 61
    }
}
