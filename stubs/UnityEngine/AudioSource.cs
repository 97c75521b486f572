// Stand-in for Unity's engine (UnityEngine): a sound player; remembers what it plays.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        [NonSerialized] public AudioClip lastOneShot;
        [NonSerialized] private bool playing;

        /// <summary>
        /// Stays true until Stop, unlike Unity, where a finished non-looping clip ends playback.
        /// </summary>
        public bool isPlaying => playing;

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }
}
