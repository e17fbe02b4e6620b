// Part of a plain stand-in for the Unity engine: an audio source that records what it plays (no sound).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        private float vol = 1f;
        private bool playing;

        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float time;
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip clip, float volume)>();

        public float volume
        {
            get => vol;
            set => vol = Mathf.Clamp01(value);
        }

        public void Play()
        {
            time = 0f;
            playing = clip != null && isActiveAndEnabled;
        }

        public void Stop()
        {
            playing = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                oneShots.Add((clip, volumeScale));
            }
        }

        private void Update()
        {
            if (!playing)
            {
                return;
            }
            time += Time.unscaledDeltaTime * Mathf.Abs(pitch);
            if (clip == null || time >= clip.length)
            {
                if (loop && clip != null && clip.length > 0f)
                {
                    time %= clip.length;
                }
                else
                {
                    Stop();
                }
            }
        }

        private void OnDisable()
        {
            Stop();
        }
    }
}
