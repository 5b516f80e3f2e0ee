// Stand-in for the Unity engine: AudioSource and AudioClip (state only, no sound device). A source plays
// for its clip's length (in real time) unless it loops; what it played is kept in `played` for the host
// and the tests.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        [System.NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();
        [System.NonSerialized] bool playing;
        [System.NonSerialized] float endsAt;

        public bool isPlaying { get { return playing && (loop || Time.unscaledTime < endsAt); } }

        public void Play() { Play(0UL); }
        /// <summary>delay in samples at 44.1 kHz, as Unity's Play(ulong).</summary>
        public void Play(ulong delay)
        {
            if (clip == null) return;
            playing = true;
            endsAt = Time.unscaledTime + delay / 44100f + clip.length;
            played.Add(clip);
        }
        public void PlayOneShot(AudioClip oneShot) { if (oneShot != null) played.Add(oneShot); }
        public void Stop() { playing = false; }

        internal override void EngineAwake() { if (playOnAwake && enabled) Play(); }
    }
}
