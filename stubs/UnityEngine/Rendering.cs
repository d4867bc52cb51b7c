// Stand-in for Unity's engine (UnityEngine): renderers, materials, shaders, textures, TextMesh, Light, RenderSettings; state only, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        bool own;

        public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

        // The first read gives this renderer its own copy of the shared material (a plain one if there is none).
        public Material material
        {
            get
            {
                // The copy keeps the shared material's name. Unity adds " (Instance)" to it.
                if (!own) { shared = shared == null ? new Material() : new Material(shared); own = true; }
                return shared;
            }
            set { shared = value; own = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Shader shader;
        public Texture mainTexture;

        public Material() { colors["_Color"] = Color.white; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { colors.TryGetValue(property, out Color c); return c; }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { floats.TryGetValue(property, out float f); return f; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public Vector2 GetTextureOffset(string property) { offsets.TryGetValue(property, out Vector2 v); return v; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader, even a name no shader has. Unity returns null when the
        /// shader is not found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public static class RenderSettings
    {
        public static Color fogColor = Color.gray;
        public static float fogDensity = 0.01f;
        public static Material skybox;
    }
}
