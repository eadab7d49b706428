// Stand-in for Resources and AssetBundle: the game's assets are not here, so loads give blank placeholders named after the asset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Makes (and remembers) the placeholder for a missing asset.
    public static class Placeholders
    {
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<(string, Type), Object> s_Assets = new Dictionary<(string, Type), Object>();

        public static string AssetName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            var n = path.Replace('\\', '/');
            n = n.Substring(n.LastIndexOf('/') + 1);
            int dot = n.LastIndexOf('.');
            if (dot > 0 && n.Length - dot <= 9 && path.Contains("/")) n = n.Substring(0, dot);
            return n;
        }

        /// <summary>Paths a placeholder prefab holds from the start (by asset name), set by the host: where the code reaches a
        /// named object by name alone but then works on its parent (e.g. a badge around a text), the object sits in that parent.
        /// "path:Type" (an engine type's name) also puts that component there, for objects the code only collects by component.</summary>
        public static readonly Dictionary<string, string[]> PrefabPaths = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A placeholder prefab: an inactive template outside any scene; Find/GetComponent inside it create what is asked.</summary>
        public static GameObject Prefab(string path, string key = null)
        {
            key = key ?? path;
            if (s_Prefabs.TryGetValue(key, out var go) && go) return go;
            go = GameObject.CreatePlaceholderTemplate(AssetName(path));
            if (PrefabPaths.TryGetValue(go.name, out var paths))
                foreach (var p in paths)
                {
                    int c = p.IndexOf(':');
                    var t = go.transform.Find(c < 0 ? p : p.Substring(0, c));
                    if (c >= 0) t.gameObject.GetComponent(Array.Find(typeof(Placeholders).Assembly.GetTypes(), x => x.Name == p.Substring(c + 1) && typeof(Component).IsAssignableFrom(x)));
                }
            s_Prefabs[key] = go;
            return go;
        }

        /// <summary>The placeholder asset of a type: GameObject -> prefab, component -> the prefab's component, other types -> a blank instance.</summary>
        public static Object Get(string path, Type type, string key = null)
        {
            key = key ?? path;
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return Prefab(path, key);
            if (typeof(Component).IsAssignableFrom(type)) return Prefab(path, key).GetComponent(type);
            if (s_Assets.TryGetValue((key, type), out var a) && a) return a;
            var ct = type;
            if (ct.IsAbstract) ct = ConcreteAsset(type);
            if (ct == null) return null;
            try { a = (Object)Activator.CreateInstance(ct, true); }
            catch (Exception e) { Debug.LogWarning("No placeholder for " + type.Name + " '" + path + "': " + e.Message); return null; }
            a.name = AssetName(path);
            return s_Assets[(key, type)] = a;
        }

        /// <summary>A placeholder object in the active scene (e.g. the boot scene's objects): Find/GetComponent inside it create what is asked.</summary>
        public static GameObject SceneObject(string name)
        {
            var go = new GameObject(name);
            go.m_Placeholder = true;
            return go;
        }

        [ThreadStatic] static int s_FillDepth;
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Component, List<(System.Reflection.FieldInfo, GameObject)>> s_Filled =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Component, List<(System.Reflection.FieldInfo, GameObject)>>();

        // A component that comes with a missing asset gets what its serialized fields would hold:
        // object references become placeholder children/assets named after the field, lists and arrays empty, strings "".
        internal static void FillSerializedFields(Component c)
        {
            if (s_FillDepth > 3) return;
            s_FillDepth++;
            List<(System.Reflection.FieldInfo, GameObject)> made = null;
            try
            {
                for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
                        if (!f.IsPublic && !HasSerializeField(f)) continue;
                        var ft = f.FieldType; var v = f.GetValue(c);
                        if (typeof(Object).IsAssignableFrom(ft))
                        {
                            if (v is Object o && o) continue;
                            Object nv;
                            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                            {
                                bool existed = c.transform.FindDirect(f.Name) != null;
                                var child = c.transform.Find(f.Name);
                                nv = ft == typeof(GameObject) ? child.gameObject : typeof(Transform).IsAssignableFrom(ft) ? child : child.gameObject.GetComponent(ft);
                                if (!existed) (made ??= new List<(System.Reflection.FieldInfo, GameObject)>()).Add((f, child.gameObject));
                            }
                            else nv = Get(f.Name, ft);
                            if (nv != null && ft.IsInstanceOfType(nv)) f.SetValue(c, nv);
                        }
                        else if (v == null && ft == typeof(string)) f.SetValue(c, "");
                        else if (v == null && ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (v == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    }
                if (made != null) s_Filled.AddOrUpdate(c, made);
            }
            catch (Exception e) { Debug.LogWarning("placeholder fields of " + c.GetType().Name + ": " + e.Message); }
            finally { s_FillDepth--; }
        }

        // A copy of a filled component keeps the record, pointing at the copied children.
        internal static void CopyFillRecord(Component src, Component dst, Dictionary<object, object> map)
        {
            if (!s_Filled.TryGetValue(src, out var list)) return;
            var nl = new List<(System.Reflection.FieldInfo, GameObject)>();
            foreach (var (f, g) in list) if (map.TryGetValue(g, out var ng)) nl.Add((f, (GameObject)ng));
            s_Filled.AddOrUpdate(dst, nl);
        }

        // After Awake: children made for fields that the component's own code set to something else are removed again.
        internal static void AfterAwake(Component c)
        {
            if (!s_Filled.TryGetValue(c, out var list)) return;
            s_Filled.Remove(c);
            foreach (var (f, g) in list)
            {
                if (!g) continue;
                var v = f.GetValue(c) as Object;
                var vg = v as GameObject ?? (v as Component)?.gameObject;
                if (vg == g) continue;
                bool used = false;
                foreach (var comp in g.GetComponentsInChildren<Component>(true)) if (!(comp is Transform) && comp.GetType().Assembly != typeof(Object).Assembly) used = true;
                if (!used && g.transform.childCount == 0) Object.DestroyNow(g);
            }
        }
        static bool HasSerializeField(System.Reflection.FieldInfo f)
        {
            foreach (var a in f.GetCustomAttributes(true)) if (a.GetType().Name == "SerializeField") return true;
            return false;
        }

        static Type ConcreteAsset(Type t)
        {
            Type best = null;
            foreach (var x in t.Assembly.GetTypes())
                if (!x.IsAbstract && t.IsAssignableFrom(x) && x.GetConstructor(Type.EmptyTypes) != null && (best == null || string.CompareOrdinal(x.Name, best.Name) < 0)) best = x;
            return best;
        }
    }

    public sealed class Resources
    {
        public static T Load<T>(string path) where T : Object => Placeholders.Get(path, typeof(T)) as T;
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.SetDone(); return op; }
    }

    public sealed class AssetBundle : Object
    {
        string m_Path;
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            var b = new AssetBundle { m_Path = path, name = Path.GetFileName(path) };
            s_Loaded.Add(b);
            return b;
        }

        Object Asset(string n, Type t) => Placeholders.Get(n, t, (m_Path ?? "") + "::" + n);

        public T LoadAsset<T>(string name) where T : Object => Asset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type) => Asset(name, type);
        public AssetBundleRequest LoadAssetAsync<T>(string name) => new AssetBundleRequest(Asset(name, typeof(T)));
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { var a = LoadAsset<T>(name); return a != null ? new[] { a } : new T[0]; }
        public AssetBundleRequest LoadAssetWithSubAssetsAsync<T>(string name) { var a = Asset(name, typeof(T)); return new AssetBundleRequest(a, a != null ? new[] { a } : new Object[0]); }
        public T[] LoadAllAssets<T>() where T : Object => new T[0];
        public AssetBundleRequest LoadAllAssetsAsync<T>() => new AssetBundleRequest(null, new Object[0]);
        public void Unload(bool unloadAllLoadedObjects) { s_Loaded.Remove(this); m_Destroyed = true; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; }
        public Object[] allAssets { get; }
        internal AssetBundleRequest(Object a, Object[] all = null) { asset = a; allAssets = all ?? (a != null ? new[] { a } : new Object[0]); SetDone(); }
    }

    public sealed class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName) => new string[0];
    }
}
