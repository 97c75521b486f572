// Stand-in for Unity's engine (UnityEngine): plays named clips in scaled time and sends their events to the GameObject.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        [NonSerialized] private AnimationClip clip;
        [NonSerialized] private float clipTime, startTime;
        [NonSerialized] private bool[] fired;

        public string CurrentStateName { get; private set; }

        /// <summary>
        /// The layer argument is ignored, and a state is found only as a clip of that name. An
        /// unknown name leaves no clip and logs nothing, unlike Unity, which warns that the state
        /// could not be found.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            CurrentStateName = stateName;
            clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == stateName);
            startTime = clipTime = clip == null ? 0 : normalizedTime * clip.length;
            fired = clip == null ? null : new bool[clip.events.Count];
        }

        internal override void Sync()
        {
            if (!gameObject.activeInHierarchy)
            {
                clip = null;
            }
        }

        internal static void AdvanceAll()
        {
            foreach (Animator a in GameObject.AllComponents<Animator>())
            {
                if (!(a.clip is null) && a.enabled && !a.destroyed && a.gameObject.activeInHierarchy)
                {
                    a.Advance();
                }
            }
        }

        private void Advance()
        {
            AnimationClip playing = clip;
            bool[] run = fired;
            clipTime += Time.deltaTime;
            for (int i = 0; i < run.Length && i < playing.events.Count; i++)
            {
                AnimationEvent e = playing.events[i];
                if (run[i] || e.time < startTime || e.time > clipTime)
                {
                    continue;
                }
                run[i] = true;
                gameObject.SendMessage(e.functionName);
                if (fired != run || destroyed || !gameObject.activeInHierarchy)
                {
                    return;
                }
            }
        }
    }
}
