// Stand-in for Unity's engine (UnityEngine): a clip with a length and timed events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public float length { get; set; }

        public void AddEvent(AnimationEvent evt)
        {
            events.Insert(events.FindLastIndex(e => e.time <= evt.time) + 1, evt);
        }
    }
}
