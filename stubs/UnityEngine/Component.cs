// Stand-in for Unity's engine (UnityEngine): the base of everything attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        /// <summary>
        /// Read-only here, unlike Unity, where setting a component's tag sets its GameObject's tag.
        /// </summary>
        public string tag => owner.tag;

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        internal virtual void Sync()
        {
        }

        internal virtual void Die()
        {
            destroyed = true;
        }
    }
}
