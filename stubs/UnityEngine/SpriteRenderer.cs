// Stand-in for Unity's engine (UnityEngine): draws a sprite (kept as state only).
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}
