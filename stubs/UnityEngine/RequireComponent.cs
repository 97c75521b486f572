// Stand-in for Unity's engine (UnityEngine): names a component a script needs beside it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored. Unity adds the named component beside the script.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
