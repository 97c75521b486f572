// Stand-in for Unity's engine (UnityEngine): the base of inspector attributes.
using System;

namespace UnityEngine
{
    public abstract class PropertyAttribute : Attribute
    {
    }
}
