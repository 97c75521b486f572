// Stand-in for Unity's engine (UnityEngine): marks a field the scene sets.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SerializeField : Attribute
    {
    }
}
