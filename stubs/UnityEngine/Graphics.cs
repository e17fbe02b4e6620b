// Part of a plain stand-in for the Unity engine: materials, renderers, lights and particles that keep their settings (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetColor(string name, Color value) => colors[name] = value;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        // Seen by the main camera: drawn, in front of it and within the screen.
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (!enabled || !gameObject.activeInHierarchy || cam == null)
                {
                    return false;
                }
                Vector3 p = cam.WorldToScreenPoint(transform.position);
                return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
            }
        }

        // Only ever assigned here; reading it would, in Unity, give the renderer a copy of its own.
        public Material material
        {
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get => points.Length;
            set => System.Array.Resize(ref points, Mathf.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position)
        {
            points[index] = position;
        }

        public Vector3 GetPosition(int index) => points[index];
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;

        static RenderSettings()
        {
            Engine.Resetting += () => ambientLight = default;
        }
    }
}
