// Part of a plain stand-in for the Unity engine: a video player that only keeps time (no picture).
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        private double ownLength;

        public VideoClip clip;
        public bool isLooping;
        public double time;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        public double length
        {
            get => ownLength > 0 || clip == null ? ownLength : clip.length;
            set => ownLength = value;
        }

        public void Play()
        {
            isPrepared = true;
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        private void OnEnable()
        {
            time = 0;
            Play();
        }

        private void OnDisable()
        {
            Stop();
            isPrepared = false;
        }

        private void Update()
        {
            if (!isPlaying)
            {
                return;
            }
            time += Time.unscaledDeltaTime;
            if (time >= length)
            {
                if (isLooping && length > 0)
                {
                    time %= length;
                }
                else
                {
                    isPlaying = false;
                    time = length;
                }
            }
        }
    }
}
