// Stand-in for Unity's asset types (ScriptableObject, textures, sprites, text, audio clips, meshes, fonts, shaders, materials, settings).
// Assets are blank placeholders: each has a public parameterless constructor so Resources/AssetBundle can make one and name it.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public class Texture : Object
    {
        /// <summary>
        /// Every texture here reports 2 by 2 pixels until width or height is set, whatever image it
        /// stands for.
        /// </summary>
        internal int m_Width = 2, m_Height = 2;
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D() { }
    }

    public sealed class Sprite : Object
    {

    }

    public class TextAsset : Object
    {
        byte[] _bytes = new byte[0];
        public TextAsset() { }
        /// <summary>
        /// Unity's text is read-only; here it can be set, and null is stored as empty text.
        /// </summary>
        public string text { get => Encoding.UTF8.GetString(_bytes); set => _bytes = Encoding.UTF8.GetBytes(value ?? ""); }
        public override string ToString() => text;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class Mesh : Object { }
    public sealed class Font : Object { }

    public sealed class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        /// <summary>
        /// Unity's Material has no parameterless constructor and needs a shader or a material to
        /// copy.
        /// </summary>
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; renderQueue = source.renderQueue; name = source.name;
            foreach (var kv in source._props) _props[kv.Key] = kv.Value;
        }

        // Most of the game's shaders carry a main colour and texture; other properties exist once set.
        public bool HasProperty(string propertyName) => propertyName == "_Color" || propertyName == "_MainTex" || _props.ContainsKey(propertyName);

        T Get<T>(string key, T def) => _props.TryGetValue(key, out var v) && v is T t ? t : def;

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public void SetColor(string name, Color value) => _props[name] = value;
        public Color GetColor(string name) => Get(name, new Color(1f, 1f, 1f, 1f));
        public void SetTextureOffset(string name, Vector2 value) => _props[name + "_ST.offset"] = value;
        public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", new Vector2(0f, 0f));
        public void SetTextureScale(string name, Vector2 value) => _props[name + "_ST.scale"] = value;
        public Vector2 GetTextureScale(string name) => Get(name + "_ST.scale", new Vector2(1f, 1f));
    }

    public sealed class QualitySettings : Object
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public sealed class RenderSettings : Object
    {
    }
}
