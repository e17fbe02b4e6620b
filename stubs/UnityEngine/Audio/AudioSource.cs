// Part of a plain stand-in for the Unity engine: an audio source that keeps its settings and records its one-shots (no sound).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        private float vol = 1f;

        public AudioClip clip;
        public float pitch = 1f;
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip clip, float volume)>();

        public float volume
        {
            get => vol;
            set => vol = Mathf.Clamp01(value);
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                oneShots.Add((clip, volumeScale));
            }
        }
    }
}
