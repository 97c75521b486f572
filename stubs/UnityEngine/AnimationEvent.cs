// Stand-in for Unity's engine (UnityEngine): a clip event calling a function by name.
namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }
}
