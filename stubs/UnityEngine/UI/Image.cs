// Part of a plain stand-in for the Unity engine: UI graphics that keep their colour and sprite (nothing is drawn).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
