// Part of a plain stand-in for the Unity engine: UI graphics that keep their colour and sprite (nothing is drawn).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        private float fill = 1f;

        public Sprite sprite;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }
}
