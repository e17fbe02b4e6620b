// Part of a plain stand-in for the Unity engine: a curve of keyframes evaluated as cubic Hermite segments with flat tangents.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        private readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = (Keyframe[])keys.Clone();
            Array.Sort(this.keys, (p, q) => p.time.CompareTo(q.time));
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0f;
            }
            int i = Segment(keys, k => k.time, time, out float t);
            float t2 = t * t;
            float t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * keys[i].value + (-2f * t3 + 3f * t2) * keys[Math.Min(i + 1, keys.Length - 1)].value;
        }

        // The key that starts the segment holding time (the first before it, the last after it) and how far along it time is.
        internal static int Segment<T>(T[] keys, Func<T, float> timeOf, float time, out float t)
        {
            for (int i = 0; i < keys.Length - 1; i++)
            {
                if (time <= timeOf(keys[i + 1]))
                {
                    t = Mathf.InverseLerp(timeOf(keys[i]), timeOf(keys[i + 1]), time);
                    return i;
                }
            }
            t = 0f;
            return keys.Length - 1;
        }
    }
}
