// Stand-in for UnityEngine.SceneManagement: scenes are placeholders with one root object named after the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        internal SceneManager.Data D => SceneManager.Get(m_Handle);
        public string name => D?.Name;
        public bool isLoaded => D != null && D.Loaded;
        public bool IsValid() => D != null;
        public GameObject[] GetRootGameObjects() { int h = m_Handle; return GameObject.s_Roots.Where(g => g && g.m_Scene == h && !g.m_IsAsset).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public bool Equals(Scene o) => m_Handle == o.m_Handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => m_Handle;
    }

    public static class SceneManager
    {
        internal class Data { public int Handle, BuildIndex; public string Name; public bool Loaded; }
        internal const int DontDestroyScene = -1;
        static readonly List<Data> s_Scenes = new List<Data>();
        static Data s_DontDestroy = new Data { Handle = DontDestroyScene, Name = "DontDestroyOnLoad", Loaded = true, BuildIndex = -1 };
        static int s_NextHandle = 1, s_Active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static Data Get(int h) => h == DontDestroyScene ? s_DontDestroy : s_Scenes.FirstOrDefault(s => s.Handle == h);
        // The scene new objects go to; the boot scene is made on first use.
        internal static int ActiveHandle
        {
            get
            {
                if (s_Active == 0) s_Active = NewScene(BootSceneName).Handle;
                return s_Active;
            }
        }
        /// <summary>Stand-in only: name of the boot scene that holds the first objects.</summary>
        public static string BootSceneName { get; set; } = "Main";
        /// <summary>Stand-in only: extra (inactive) placeholder root objects a loaded scene holds besides the root named after it.</summary>
        public static readonly Dictionary<string, string[]> PlaceholderRoots = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        static Data NewScene(string name)
        {
            var d = new Data { Handle = s_NextHandle++, Name = name, Loaded = true, BuildIndex = s_Scenes.Count };
            s_Scenes.Add(d);
            return d;
        }

        public static int sceneCount => s_Scenes.Count;
        public static Scene GetActiveScene() => new Scene(ActiveHandle);
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene.m_Handle == DontDestroyScene) return false;
            var old = GetActiveScene();
            s_Active = scene.m_Handle;
            if (old != scene) try { activeSceneChanged?.Invoke(old, scene); } catch (Exception e) { Debug.LogException(e); }
            return true;
        }
        public static Scene GetSceneByName(string name)
        {
            var d = s_Scenes.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            return new Scene(d?.Handle ?? 0);
        }
        public static Scene GetSceneAt(int index) => new Scene(s_Scenes[index].Handle);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            bool loaded = false;
            AsyncOperation op = null;
            op = new AsyncOperation(() => loaded, () => op.allowSceneActivation ? 0.5f : 0.9f);
            int frame = Time.frameCount;
            Action step = null;
            step = () =>
            {
                if (!op.allowSceneActivation || Time.frameCount <= frame) { PlayerLoop.NextFrame(step); return; }
                DoLoad(sceneName, mode);
                loaded = true;
            };
            PlayerLoop.NextFrame(step);
            return op;
        }

        static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in GameObject.s_Roots.ToArray())
                    if (g && g.m_Scene != DontDestroyScene && !g.m_IsAsset) Object.DestroyNow(g);
                foreach (var s in s_Scenes.ToArray())
                {
                    s.Loaded = false; s_Scenes.Remove(s);
                    try { sceneUnloaded?.Invoke(new Scene(s.Handle)); } catch (Exception e) { Debug.LogException(e); }
                }
                s_Active = 0;
            }
            var d = NewScene(sceneName);
            if (mode == LoadSceneMode.Single) s_Active = d.Handle;
            var root = new GameObject(sceneName, true, false);
            root.m_Placeholder = true;
            root.MakeRoot(d.Handle);
            GameObject.RefreshTree(root);
            if (PlaceholderRoots.TryGetValue(sceneName, out var extra))
                foreach (var n in extra)
                {
                    var g = new GameObject(n, true, false) { m_Placeholder = true, m_ActiveSelf = false };
                    g.MakeRoot(d.Handle);
                }
            try { sceneLoaded?.Invoke(new Scene(d.Handle), mode); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>
        /// The scene is unloaded at once and the returned operation is already done, even for the
        /// last loaded scene; Unity unloads over later frames and refuses to unload the last loaded
        /// scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var d = Get(scene.m_Handle);
            if (d == null || d.Handle == DontDestroyScene) return null;
            foreach (var g in scene.GetRootGameObjects()) Object.DestroyNow(g);
            d.Loaded = false; s_Scenes.Remove(d);
            if (s_Active == d.Handle) s_Active = s_Scenes.Count > 0 ? s_Scenes[0].Handle : 0;
            try { sceneUnloaded?.Invoke(scene); } catch (Exception e) { Debug.LogException(e); }
            var op = new AsyncOperation(); op.SetDone(); return op;
        }
    }
}
