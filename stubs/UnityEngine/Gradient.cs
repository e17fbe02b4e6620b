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
        private GradientColorKey[] colors = { new GradientColorKey(Color.white, 0f) };
        private GradientAlphaKey[] alphas = { new GradientAlphaKey(1f, 0f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            colors = (GradientColorKey[])colorKeys.Clone();
            alphas = (GradientAlphaKey[])alphaKeys.Clone();
            System.Array.Sort(colors, (p, q) => p.time.CompareTo(q.time));
            System.Array.Sort(alphas, (p, q) => p.time.CompareTo(q.time));
        }

        /// <summary>
        /// This always blends between neighbouring keys, as Unity's default Blend mode does; there
        /// is no Fixed mode here.
        /// </summary>
        public Color Evaluate(float time)
        {
            int i = AnimationCurve.Segment(colors, k => k.time, time, out float t);
            Color c = Color.LerpUnclamped(colors[i].color, colors[System.Math.Min(i + 1, colors.Length - 1)].color, t);
            i = AnimationCurve.Segment(alphas, k => k.time, time, out t);
            c.a = Mathf.LerpUnclamped(alphas[i].alpha, alphas[System.Math.Min(i + 1, alphas.Length - 1)].alpha, t);
            return c;
        }
    }
}
