// Stand-in for UnityEngine.Object: Unity null semantics, names, instance ids, Instantiate (deep copy), Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal bool m_Destroyed;
        int m_InstanceID = ++s_NextId;
        string m_Name = "";

        public Object() { }

        public string name
        {
            get { if (this is Component c) return c.gameObject != null ? c.gameObject.name : m_Name; return m_Name; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else m_Name = value ?? ""; }
        }
        public int GetInstanceID() => m_InstanceID;
        public override int GetHashCode() => m_InstanceID;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !IsAlive(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool IsAlive(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;
        public static bool operator ==(Object x, Object y)
        {
            bool xa = IsAlive(x), ya = IsAlive(y);
            if (!xa && !ya) return true;
            if (!xa || !ya) return false;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => IsAlive(exists);

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            PlayerLoop.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// allowDestroyingAssets is ignored here, so an asset is destroyed like any other object;
        /// Unity refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (IsAlive(obj)) DestroyNow(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!IsAlive(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform tr)
            {
                if (tr.gameObject != null && tr.gameObject.m_Destroyed) tr.m_Destroyed = true;
                else Debug.LogError("Destroying the transform component is not allowed: " + tr.name);
            }
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsAlive(go)) return;
            // A target below the root moves its whole hierarchy's root into the DontDestroyOnLoad
            // scene here, while Unity applies DontDestroyOnLoad only to root GameObjects and warns
            // otherwise.
            var root = go.transform.root.gameObject;
            root.m_Scene = SceneManagement.SceneManager.DontDestroyScene;
        }

        // ---- Find ----
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        public static Object[] FindObjectsOfType(Type type)
        {
            var res = new List<Object>();
            foreach (var root in GameObject.s_Roots.ToArray())
                foreach (var go in root.Subtree())
                {
                    if (!go.activeInHierarchy) continue;
                    if (type.IsInstanceOfType(go)) res.Add(go);
                    foreach (var c in go.m_Components) if (IsAlive(c) && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) res.Add(c);
                }
            return res.ToArray();
        }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object => (T)CloneObject(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)CloneObject(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)CloneObject(original, parent, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)CloneObject(original, null, true, position, rotation);

        static Object CloneObject(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // An object that is neither a GameObject nor a Component gets a shallow
                // MemberwiseClone here, so its reference fields stay shared with the original;
                // Unity copies such an object through serialization.
                var copy = (Object)original.MemberwiseClone();
                copy.m_InstanceID = ++s_NextId;
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(srcGo, map);
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component sc && !(sc is Transform)) { CopyComponentFields(sc, (Component)kv.Value, map); Placeholders.CopyFillRecord(sc, (Component)kv.Value, map); }
            root.name = srcGo.name + "(Clone)";
            Transform st = srcGo.transform, rt = root.transform;
            if (pos.HasValue) { rt.m_LocalPosition = pos.Value; rt.m_LocalRotation = rot.Value; rt.m_LocalScale = st.localScale; }
            else if (parent == null || worldStays) { rt.m_LocalPosition = st.position; rt.m_LocalRotation = st.rotation; rt.m_LocalScale = st.lossyScale; }
            if (parent != null)
            {
                if (pos.HasValue || worldStays) rt.SetParentCore(parent, true);
                else rt.SetParentCore(parent, false);
            }
            else root.MakeRoot(SceneManagement.SceneManager.ActiveHandle);
            GameObject.RefreshTree(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform, true);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer; go.tag = src.tag; go.m_Placeholder = src.m_Placeholder || src.IsPlaceholder;
            map[src] = go; map[src.transform] = go.transform;
            src.transform.CopyLocalTo(go.transform);
            foreach (var c in src.m_Components)
            {
                if (!IsAlive(c) || c is Transform) continue;
                var nc = go.CreateComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
            }
            foreach (var child in src.transform.m_Children.ToArray())
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        internal static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

        static bool IsCoreType(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(object);
        static bool IsStub(Type t) => t.Assembly == typeof(Object).Assembly;

        static FieldInfo[] CopyableFields(Type type)
        {
            lock (s_FieldCache)
            {
                if (s_FieldCache.TryGetValue(type, out var r)) return r;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && !IsCoreType(t); t = t.BaseType)
                {
                    bool stub = IsStub(t);
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!stub)
                        {
                            if (f.IsInitOnly || f.IsNotSerialized) continue;
                            if (!f.IsPublic && !HasAttr(f, "SerializeField")) continue;
                        }
                        list.Add(f);
                    }
                }
                return s_FieldCache[type] = list.ToArray();
            }
        }
        static bool HasAttr(MemberInfo m, string name) { foreach (var a in m.GetCustomAttributes(true)) if (a.GetType().Name == name || a.GetType().Name == name + "Attribute") return true; return false; }

        internal static void CopyComponentFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in CopyableFields(src.GetType()))
            {
                var v = CloneValue(f.GetValue(src), map, IsStub(f.DeclaringType));
                if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
            }
        }

        static bool IsUnityEvent(Type t) { for (; t != null; t = t.BaseType) if (t.Name == "UnityEventBase") return true; return false; }

        static object CloneValue(object v, Dictionary<object, object> map, bool stubOwner)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            // Delegates and UnityEvents are left out of the copy, so the clone keeps whatever its
            // constructor gave those fields; Unity copies a UnityEvent's persistent listeners.
            if (v is Delegate || IsUnityEvent(t) || v is Type || v is MemberInfo) return Skip;
            // The map keeps an object that is referenced twice shared in the copy and lets cycles
            // close, whereas Unity's plain serialization gives each reference its own copy.
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) { var e = CloneValue(arr.GetValue(i), map, stubOwner); if (!ReferenceEquals(e, Skip)) na.SetValue(e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in (IList)v) { var ce = CloneValue(e, map, stubOwner); nl.Add(ReferenceEquals(ce, Skip) ? null : ce); }
                return nl;
            }
            if (IsStub(t) || t.IsSerializable && !t.Namespace?.StartsWith("System") == true)
            {
                object n;
                try { n = Activator.CreateInstance(t, true); } catch { n = RuntimeHelpers.GetUninitializedObject(t); }
                map[v] = n;
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!IsStub(bt) && (f.IsNotSerialized || f.IsInitOnly)) continue;
                        var fv = CloneValue(f.GetValue(v), map, IsStub(bt));
                        if (!ReferenceEquals(fv, Skip)) f.SetValue(n, fv);
                    }
                return n;
            }
            return Skip;
        }
    }
}
