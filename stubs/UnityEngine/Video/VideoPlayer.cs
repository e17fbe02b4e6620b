// Part of a plain stand-in for the Unity engine: a video player that only keeps time (no picture).
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        private double time;

        public VideoClip clip;
        public bool isLooping;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        private void OnEnable()
        {
            time = 0;
            // Here enabling marks the player prepared and playing at once, whereas Unity prepares
            // a clip asynchronously before isPrepared turns true.
            isPrepared = isPlaying = true;
        }

        private void OnDisable()
        {
            isPrepared = isPlaying = false;
        }

        private void Update()
        {
            if (!isPlaying)
            {
                return;
            }
            double length = clip == null ? 0 : clip.length;
            time += Time.deltaTime;
            if (time >= length)
            {
                if (isLooping && length > 0)
                {
                    time %= length;
                }
                else
                {
                    isPlaying = false;
                }
            }
        }
    }
}
