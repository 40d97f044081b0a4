// Stand-in for UnityEngine's art assets (Texture, Texture2D, RenderTexture, Material, Shader, Font, Sprite, AudioClip): blank objects that keep their settings.
namespace UnityEngine
{
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public int depth;
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, unlike Unity, which returns null when no shader of
        /// that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue;
        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; renderQueue = source.renderQueue; }
    }

    public class Font : Object { }
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length;
    }
}
