// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: forwarding, life-cycle messages, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        public Component() { m_GameObject = GameObject.s_Constructing; }

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        /// <summary>
        /// This is a plain string comparison, so a tag that is not defined just gives false here,
        /// whereas Unity reports an undefined tag as an error.
        /// </summary>
        public bool CompareTag(string t) => m_GameObject.tag == t;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => m_GameObject.GetComponents(results);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(List<T> results) => m_GameObject.GetComponentsInChildren(results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => m_GameObject.GetComponentsInChildren(includeInactive, result);
        public T[] GetComponentsInParent<T>() => m_GameObject.GetComponentsInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive) => m_GameObject.GetComponentsInParent<T>(includeInactive);
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) => m_GameObject.GetComponentsInParent(includeInactive, results);

    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && IsAlive(mb) && m_GameObject != null) mb.Refresh(m_GameObject.activeInHierarchy);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy && IsAlive(this);
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_On, m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        internal void Refresh(bool goActive)
        {
            if (m_Destroyed) return;
            if (goActive && !m_Awoken)
            {
                m_Awoken = true;
                PlayerLoop.Register(this);
                Messages.Call(this, Messages.Awake);
                if (m_Destroyed) return;
                Placeholders.AfterAwake(this);
                goActive = m_GameObject.activeInHierarchy;
            }
            bool on = goActive && m_Enabled;
            if (on && !m_On) { m_On = true; Messages.Call(this, Messages.OnEnable); }
            else if (!on && m_On)
            {
                m_On = false;
                Messages.Call(this, Messages.OnDisable);
                if (!goActive) StopAllCoroutines();
            }
        }

        // first pass: OnDisable; second pass: OnDestroy and unregister.
        internal void Shutdown(bool final)
        {
            if (!final)
            {
                if (m_On) { m_On = false; Messages.Call(this, Messages.OnDisable); }
                StopAllCoroutines();
                return;
            }
            if (m_Destroyed) return;
            m_Destroyed = true;
            if (m_Awoken) Messages.Call(this, Messages.OnDestroy);
            PlayerLoop.Unregister(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!IsAlive(this) || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            PlayerLoop.StartCoroutine(co);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() { foreach (var c in m_Coroutines.ToArray()) c.Stop(); }
    }

    // Finds and calls Unity message methods by name (any visibility, declared anywhere in the class chain).
    internal static class Messages
    {
        public const string Awake = "Awake", OnEnable = "OnEnable", OnDisable = "OnDisable", Start = "Start", Update = "Update", LateUpdate = "LateUpdate", OnDestroy = "OnDestroy";
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        public static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out var m)) return m;
                MethodInfo found = null, any = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                        int n = mi.GetParameters().Length;
                        if (n == argc) { found = mi; break; }
                        if (n <= 1 && any == null) any = mi;
                    }
                return s_Cache[key] = found ?? any;
            }
        }

        public static bool Call(MonoBehaviour target, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(target.GetType(), name, arg != null || hasArg ? 1 : 0);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                var r = m.Invoke(target, args);
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // including Awake, OnEnable and Update. Unity runs Start that way but does not
                // accept Awake or Update as coroutines.
                if (r is IEnumerator e && IsAlive(target) && target.m_GameObject.activeInHierarchy) target.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Exception x = ex; while (x is TargetInvocationException && x.InnerException != null) x = x.InnerException; Debug.LogException(x, target); }
            return true;
        }
        static bool IsAlive(Object o) => o;
    }
}
