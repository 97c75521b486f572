// Stand-in for Unity's engine (UnityEngine): a coroutine wait in scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float time)
        {
            seconds = time;
        }
    }
}
