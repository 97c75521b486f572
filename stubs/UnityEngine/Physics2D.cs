// Stand-in for Unity's engine (UnityEngine): 2D ray and line casts against box colliders, and trigger contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Every collider is tested as the axis-aligned box from Box(), whatever its shape, by
        /// clipping the range [0, distance] against the x and y slabs; Unity's casts follow the
        /// collider's real shape and rotation.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            var best = new RaycastHit2D();
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                (Vector2 min, Vector2 max) = c.Box();
                float near = 0, far = distance;
                if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    && (best.collider is null || near < best.distance))
                {
                    best = new RaycastHit2D(c, origin + d * near, near);
                }
            }
            return best;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            return Raycast(start, end - start, (end - start).magnitude, layerMask);
        }

        /// <summary>
        /// Only OnTriggerEnter2D is sent here, with no Stay or Exit messages and no Rigidbody2D
        /// needed, unlike Unity.
        /// </summary>
        internal static void UpdateTriggers()
        {
            List<Collider2D> all = Colliders();
            var boxes = new (Vector2 min, Vector2 max)[all.Count];
            for (int i = 0; i < all.Count; i++)
            {
                boxes[i] = all[i].Box();
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.gameObject, b.gameObject)
                        && boxes[i].min.x < boxes[j].max.x && boxes[j].min.x < boxes[i].max.x
                        && boxes[i].min.y < boxes[j].max.y && boxes[j].min.y < boxes[i].max.y
                        && now.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        entered.Add((a, b));
                    }
                }
            }
            contacts = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Notify(a, b);
                Notify(b, a);
            }
        }

        private static void Notify(Collider2D self, Collider2D other)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    b.Call("OnTriggerEnter2D", other);
                }
            }
        }

        private static List<Collider2D> Colliders()
        {
            List<Collider2D> found = GameObject.AllComponents<Collider2D>();
            found.RemoveAll(c => !c.enabled || !c.gameObject.activeInHierarchy);
            return found;
        }

        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
