// Stand-in for Unity's engine (UnityEngine): the base of renderers.
namespace UnityEngine
{
    public class Renderer : Component
    {
    }
}
