// Part of a plain stand-in for the Unity engine: a colour gradient evaluated over its keys.
namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    public class Gradient
    {
        private GradientColorKey[] colors = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        private GradientAlphaKey[] alphas = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys
        {
            get => (GradientColorKey[])colors.Clone();
            set
            {
                colors = (GradientColorKey[])value.Clone();
                System.Array.Sort(colors, (p, q) => p.time.CompareTo(q.time));
            }
        }

        public GradientAlphaKey[] alphaKeys
        {
            get => (GradientAlphaKey[])alphas.Clone();
            set
            {
                alphas = (GradientAlphaKey[])value.Clone();
                System.Array.Sort(alphas, (p, q) => p.time.CompareTo(q.time));
            }
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colors.Length > 0)
            {
                int i = Segment(colors.Length, k => colors[k].time, time, out float t);
                c = Color.LerpUnclamped(colors[i].color, colors[System.Math.Min(i + 1, colors.Length - 1)].color, t);
            }
            if (alphas.Length > 0)
            {
                int i = Segment(alphas.Length, k => alphas[k].time, time, out float t);
                c.a = Mathf.LerpUnclamped(alphas[i].alpha, alphas[System.Math.Min(i + 1, alphas.Length - 1)].alpha, t);
            }
            return c;
        }

        private static int Segment(int count, System.Func<int, float> timeOf, float time, out float t)
        {
            t = 0f;
            if (time <= timeOf(0))
            {
                return 0;
            }
            for (int i = 0; i < count - 1; i++)
            {
                float t0 = timeOf(i);
                float t1 = timeOf(i + 1);
                if (time <= t1)
                {
                    t = t1 > t0 ? (time - t0) / (t1 - t0) : 1f;
                    return i;
                }
            }
            return count - 1;
        }
    }
}
