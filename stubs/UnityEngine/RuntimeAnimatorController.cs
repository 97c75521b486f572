// Stand-in for Unity's engine (UnityEngine): an animator's set of clips, built by the scene.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(params AnimationClip[] clips)
        {
            animationClips = clips;
        }

        public AnimationClip[] animationClips { get; }
    }
}
