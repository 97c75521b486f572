// Stand-in for Unity's engine (UnityEngine): a 2D collider, a trigger or not.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size => Vector2.zero;

        internal (Vector2 min, Vector2 max) Box()
        {
            // Ignores rotation; Unity's box turns with the transform.
            Vector3 p = transform.position, s = transform.lossyScale;
            var center = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            var half = new Vector2(Math.Abs(Size.x * s.x) / 2, Math.Abs(Size.y * s.y) / 2);
            return (center - half, center + half);
        }
    }
}
