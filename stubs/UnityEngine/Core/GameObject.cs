// Stand-in for UnityEngine.GameObject: components, active state, scene roots, Find, placeholders.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;      // a template (prefab asset): not in any scene
        internal bool m_Placeholder;  // made up for a missing asset: Find/GetComponent create what is asked
        internal int m_Scene;         // scene handle (meaningful on roots)

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { MakeRoot(SceneManagement.SceneManager.ActiveHandle); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = (Transform)CreateComponent(rect ? typeof(RectTransform) : typeof(Transform));
        }

        internal static GameObject CreatePlaceholderTemplate(string name)
        {
            var go = new GameObject(name, true, true);
            go.m_Placeholder = true;
            return go;
        }

        internal void MakeRoot(int scene)
        {
            m_IsAsset = false;
            m_Scene = scene;
            if (!s_Roots.Contains(this)) s_Roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        /// <summary>
        /// Any int is stored here; Unity only accepts layers 0 to 31 and logs an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is stored here, and the default is "Untagged"; Unity instead throws when the
        /// tag being set is not defined in the tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        internal bool IsPlaceholder
        {
            get { for (var t = m_Transform; t != null; t = t.m_Parent) if (t.gameObject.m_Placeholder) return true; return false; }
        }

        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_Transform; t != null; t = t.m_Parent)
                {
                    var g = t.gameObject;
                    if (!g.m_ActiveSelf || g.m_Destroyed) return false;
                    if (t.m_Parent == null) return !g.m_IsAsset;
                }
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshTree(this);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var c in m_Transform.m_Children.ToArray())
                foreach (var g in c.gameObject.Subtree()) yield return g;
        }

        // Brings every MonoBehaviour of the subtree in line with its active state (Awake/OnEnable/OnDisable).
        internal static void RefreshTree(GameObject root)
        {
            if (!IsAlive(root)) return;
            bool act = root.activeInHierarchy;
            foreach (var c in root.m_Components.ToArray())
                if (c is MonoBehaviour mb && IsAlive(mb)) mb.Refresh(act);
            foreach (var ch in root.m_Transform.m_Children.ToArray())
                if (ch.gameObject != null) RefreshTree(ch.gameObject);
        }

        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            var all = Subtree().ToList();
            foreach (var g in all)
                foreach (var c in g.m_Components.ToArray())
                    if (c is MonoBehaviour mb && IsAlive(mb)) mb.Shutdown(false);
            foreach (var g in all)
                foreach (var c in g.m_Components.ToArray())
                    if (c is MonoBehaviour mb && IsAlive(mb)) mb.Shutdown(true);
            var p = m_Transform.m_Parent;
            if (p != null) { p.m_Children.Remove(m_Transform); m_Transform.m_Parent = null; }
            s_Roots.Remove(this);
            foreach (var g in all)
            {
                foreach (var c in g.m_Components) c.m_Destroyed = true;
                g.m_Destroyed = true;
                s_Roots.Remove(g);
            }
        }

        // ---- components ----
        [ThreadStatic] internal static GameObject s_Constructing;

        internal Component CreateComponent(Type type)
        {
            var prev = s_Constructing;
            s_Constructing = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { s_Constructing = prev; }
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            // Unity throws MissingReferenceException with this same message; this stub throws
            // InvalidOperationException instead, so a catch for Unity's type will not see it.
            if (m_Destroyed) throw new InvalidOperationException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (componentType == typeof(Transform)) return m_Transform;
            if (componentType == typeof(RectTransform))
            {
                if (!(m_Transform is RectTransform)) ReplaceTransformWithRect();
                return m_Transform;
            }
            componentType = ConcreteType(componentType);
            if (componentType == null) return null;
            foreach (var a in componentType.GetCustomAttributes(true))
            {
                if (a.GetType().Name != "RequireComponent") continue;
                foreach (var f in a.GetType().GetFields()) if (f.GetValue(a) is Type rt && GetComponentNoCreate(rt) == null) AddComponent(rt);
                foreach (var pr in a.GetType().GetProperties()) if (pr.PropertyType == typeof(Type) && pr.GetValue(a) is Type rt2 && GetComponentNoCreate(rt2) == null) AddComponent(rt2);
            }
            var c = CreateComponent(componentType);
            if (IsPlaceholder) Placeholders.FillSerializedFields(c);
            if (c is MonoBehaviour mb) mb.Refresh(activeInHierarchy);
            return c;
        }

        void ReplaceTransformWithRect()
        {
            var old = m_Transform;
            var prev = s_Constructing; s_Constructing = this;
            var rt = new RectTransform(); s_Constructing = prev;
            rt.m_GameObject = this;
            old.CopyLocalTo(rt);
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            rt.m_Children.AddRange(old.m_Children);
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            old.m_Children.Clear(); old.m_Parent = null; old.m_Destroyed = true;
            m_Components[m_Components.IndexOf(old)] = rt;
            m_Transform = rt;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) { mb.Shutdown(false); mb.Shutdown(true); }
            m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        static readonly Dictionary<Type, Type> s_Concrete = new Dictionary<Type, Type>();
        static readonly Dictionary<string, Type> s_ByName = new Dictionary<string, Type>();
        // An abstract component type asked for inside a placeholder gets a concrete type derived from it.
        internal static Type ConcreteType(Type t)
        {
            if (!t.IsAbstract && !t.IsInterface) return t;
            lock (s_Concrete)
            {
                if (s_Concrete.TryGetValue(t, out var c)) return c;
                Type best = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types; try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var x in types)
                        if (!x.IsAbstract && !x.IsInterface && !x.ContainsGenericParameters && t.IsAssignableFrom(x) && typeof(Component).IsAssignableFrom(x)
                            && (best == null || Depth(x) < Depth(best) || Depth(x) == Depth(best) && string.CompareOrdinal(x.Name, best.Name) < 0)) best = x;
                }
                return s_Concrete[t] = best;
            }
        }
        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }
        internal static Type FindTypeByName(string name)
        {
            lock (s_ByName)
            {
                if (s_ByName.TryGetValue(name, out var r)) return r;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types; try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var x in types)
                        if ((x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) { r = x; break; }
                    if (r != null) break;
                }
                return s_ByName[name] = r;
            }
        }

        internal Component GetComponentNoCreate(Type type)
        {
            foreach (var c in m_Components) if (IsAlive(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        Component AddForPlaceholder(Type type)
        {
            if (!IsPlaceholder || !typeof(Component).IsAssignableFrom(type) && !type.IsInterface || CallerAdds(type)) return null;
            var ct = ConcreteType(type);
            return ct == null ? null : AddComponent(ct);
        }

        static readonly Dictionary<MethodBase, HashSet<Type>> s_Adds = new Dictionary<MethodBase, HashSet<Type>>();
        static readonly Dictionary<short, OpCode> s_OpCodes = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);
        // Code that checks for a missing component and adds its own (the game method asking calls AddComponent<T>() or
        // AddComponent(typeof(T)) for that very type) finds none, as with a prefab without it.
        static bool CallerAdds(Type type)
        {
            foreach (var f in new StackTrace().GetFrames())
            {
                var m = f.GetMethod();
                if (m == null || m.DeclaringType?.Assembly == typeof(GameObject).Assembly) continue;
                lock (s_Adds) { if (!s_Adds.TryGetValue(m, out var set)) s_Adds[m] = set = AddedTypes(m); return set.Contains(type); }
            }
            return false;
        }
        static HashSet<Type> AddedTypes(MethodBase m)
        {
            var set = new HashSet<Type>();
            var il = m.GetMethodBody()?.GetILAsByteArray();
            Type[] ta = m.DeclaringType?.GetGenericArguments(), ma = m.IsGenericMethod ? m.GetGenericArguments() : null;
            Type token = null;
            for (int i = 0; il != null && i < il.Length; )
            {
                var op = s_OpCodes[il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i]];
                i += op.Size;
                int arg = i + 4 <= il.Length ? BitConverter.ToInt32(il, i) : 0;
                try
                {
                    if (op.OperandType == OperandType.InlineTok) token = m.Module.ResolveMember(arg, ta, ma) as Type;
                    else if (op.OperandType == OperandType.InlineMethod && m.Module.ResolveMethod(arg, ta, ma) is MethodInfo c && c.Name == nameof(AddComponent) && c.DeclaringType == typeof(GameObject))
                        set.Add(c.IsGenericMethod ? c.GetGenericArguments()[0] : token);
                }
                catch (ArgumentException) { }
                i += op.OperandType switch
                {
                    OperandType.InlineNone => 0,
                    OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                    OperandType.InlineVar => 2,
                    OperandType.InlineI8 or OperandType.InlineR => 8,
                    OperandType.InlineSwitch => 4 + 4 * arg,
                    _ => 4,
                };
            }
            return set;
        }

        /// <summary>
        /// When the object is a placeholder or sits under one, a missing component is created on
        /// the spot through AddForPlaceholder, and GetComponentInChildren and GetComponentInParent
        /// fall back the same way. Unity never adds a component from a lookup and returns null
        /// instead.
        /// </summary>
        public Component GetComponent(Type type) => GetComponentNoCreate(type) ?? AddForPlaceholder(type);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (IsAlive(c) && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            var t = FindTypeByName(type);
            return t != null ? AddForPlaceholder(t) : null;
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var g in Subtree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                var c = g.GetComponentNoCreate(type);
                if (c != null) return c;
            }
            return AddForPlaceholder(type);
        }
        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInParent(Type type)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponentNoCreate(type);
                if (c != null) return c;
            }
            return AddForPlaceholder(type);
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

        public T[] GetComponents<T>() => m_Components.Where(c => IsAlive(c) && c is T).Cast<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        internal IEnumerable<T> InChildren<T>(bool includeInactive)
        {
            foreach (var g in Subtree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (var c in g.m_Components.ToArray()) if (IsAlive(c) && c is T t) yield return t;
            }
        }
        internal IEnumerable<T> InParent<T>(bool includeInactive)
        {
            for (var tr = m_Transform; tr != null; tr = tr.m_Parent)
            {
                if (!includeInactive && !tr.gameObject.activeInHierarchy) continue;
                foreach (var c in tr.gameObject.m_Components.ToArray()) if (IsAlive(c) && c is T t) yield return t;
            }
        }
        public T[] GetComponentsInChildren<T>() => InChildren<T>(false).ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren<T>(includeInactive).ToArray();
        public void GetComponentsInChildren<T>(List<T> results) { results.Clear(); results.AddRange(InChildren<T>(false)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(InChildren<T>(includeInactive)); }
        public T[] GetComponentsInParent<T>() => InParent<T>(false).ToArray();
        public T[] GetComponentsInParent<T>(bool includeInactive) => InParent<T>(includeInactive).ToArray();
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(InParent<T>(includeInactive)); }

        // ---- messages ----
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && IsAlive(mb)) any |= Messages.Call(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            var parts = name.TrimStart('/').Split('/');
            foreach (var root in s_Roots.ToArray())
            {
                if (!IsAlive(root) || root.m_IsAsset) continue;
                foreach (var g in rooted ? new[] { root } : root.Subtree())
                {
                    if (!g.activeInHierarchy || g.name != parts[0]) continue;
                    var t = g.transform;
                    for (int i = 1; i < parts.Length && t != null; i++) t = t.FindDirect(parts[i]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
