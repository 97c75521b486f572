// Stand-in for Unity's engine (UnityEngine): the transform of a UI object.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }
    }
}
