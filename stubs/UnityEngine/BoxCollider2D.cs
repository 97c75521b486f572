// Stand-in for Unity's engine (UnityEngine): a box-shaped 2D collider.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 Size => size;
    }
}
