// Stand-in for Unity's engine (UnityEngine): hides a field from the inspector.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}
