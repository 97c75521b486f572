// Stand-in for Unity's engine (UnityEngine): a coroutine wait in real time.
namespace UnityEngine
{
    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }
}
