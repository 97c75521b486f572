// Stand-in for Unity's engine (UnityEngine): a coroutine wait until the last stage of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
