// Part of a plain stand-in for the Unity engine: a curve of keyframes evaluated as cubic Hermite segments.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }
    }

    public class AnimationCurve
    {
        private Keyframe[] keyframes;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
        }

        public Keyframe[] keys
        {
            get => (Keyframe[])keyframes.Clone();
            set
            {
                keyframes = (Keyframe[])value.Clone();
                System.Array.Sort(keyframes, (p, q) => p.time.CompareTo(q.time));
            }
        }

        public float Evaluate(float time)
        {
            int n = keyframes.Length;
            if (n == 0)
            {
                return 0f;
            }
            if (time <= keyframes[0].time)
            {
                return keyframes[0].value;
            }
            if (time >= keyframes[n - 1].time)
            {
                return keyframes[n - 1].value;
            }
            int i = 0;
            while (time > keyframes[i + 1].time)
            {
                i++;
            }
            Keyframe a = keyframes[i];
            Keyframe b = keyframes[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f)
            {
                return b.value;
            }
            float t = (time - a.time) / dt;
            float t2 = t * t;
            float t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
                + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }
}
