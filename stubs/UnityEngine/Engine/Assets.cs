// Stand-in for Unity's asset types (ScriptableObject, textures, sprites, text, audio clips, meshes, fonts, shaders, materials, settings).
// Assets are blank placeholders: each has a public parameterless constructor so Resources/AssetBundle can make one and name it.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(System.Type type) => (ScriptableObject)System.Activator.CreateInstance(type, true);
    }

    public class Texture : Object
    {
        internal int m_Width = 2, m_Height = 2;
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public Vector2 pivot { get; internal set; }
        public float pixelsPerUnit { get; internal set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
    }

    public class TextAsset : Object
    {
        byte[] _bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get => Encoding.UTF8.GetString(_bytes); set => _bytes = Encoding.UTF8.GetBytes(value ?? ""); }
        public byte[] bytes { get => _bytes; set => _bytes = value ?? new byte[0]; }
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
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Shaders are not compiled here: Find hands out one named placeholder per shader name.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Shaders)
            {
                if (!s_Shaders.TryGetValue(name, out var sh) || sh == null)
                    s_Shaders[name] = sh = new Shader { name = name };
                return sh;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        public Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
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
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public void SetColor(string name, Color value) => _props[name] = value;
        public Color GetColor(string name) => Get(name, new Color(1f, 1f, 1f, 1f));
        public void SetFloat(string name, float value) => _props[name] = value;
        public float GetFloat(string name) => Get(name, 0f);
        public void SetInt(string name, int value) => _props[name] = (float)value;
        public int GetInt(string name) => (int)Get(name, 0f);
        public void SetTexture(string name, Texture value) => _props[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name, null);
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
