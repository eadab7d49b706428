// Stand-in for I2 Localization (I2.Loc): language code, term lookup in the registered language sources, RTL flag, resource manager.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2
{
    public class CoroutineManager : MonoBehaviour { }
}

namespace I2.Loc
{
    public interface IResourceManager_Bundles
    {
        T LoadFromBundle<T>(string path) where T : UnityEngine.Object;
    }

    public interface ILocalizationParamsManager { }

    // Loads I2 assets: first from the registered bundle managers, then from Resources. Made on first access.
    public class ResourceManager : MonoBehaviour
    {
        static ResourceManager _instance;
        public List<IResourceManager_Bundles> mBundleManagers = new List<IResourceManager_Bundles>();

        public static ResourceManager pInstance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("I2ResourceManager");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<ResourceManager>();
                }
                return _instance;
            }
        }

        public T LoadFromResources<T>(string path) where T : UnityEngine.Object
        {
            foreach (var m in mBundleManagers)
            {
                T found = null;
                try { found = m.LoadFromBundle<T>(path); }
                catch (Exception e) { Debug.LogWarning("I2: bundle load of " + path + " failed: " + e.Message); }
                if (found != null) return found;
            }
            return Resources.Load<T>(path);
        }
    }

    // A set of terms: term -> (language code -> text). Filled by whatever ships the language data (nothing in this build).
    public class LanguageSource : MonoBehaviour
    {
        public Dictionary<string, Dictionary<string, string>> mTerms = new Dictionary<string, Dictionary<string, string>>();

        internal string Find(string term, string code)
        {
            Dictionary<string, string> langs;
            if (term == null || !mTerms.TryGetValue(term, out langs)) return null;
            string text;
            if (code != null && langs.TryGetValue(code, out text)) return text;
            int dash = code == null ? -1 : code.IndexOf('-');
            if (dash > 0 && langs.TryGetValue(code.Substring(0, dash), out text)) return text;
            return null;
        }
    }

    public static class LocalizationManager
    {
        public static readonly List<LanguageSource> Sources = new List<LanguageSource>();
        static string _code = "";
        static bool _sourcesLoaded;

        public static string CurrentLanguageCode
        {
            get { return _code; }
            set { _code = value ?? ""; }
        }

        public static bool IsRight2Left
        {
            get
            {
                string c = _code.Split('-')[0].ToLowerInvariant();
                return c == "ar" || c == "he" || c == "fa" || c == "ur";
            }
        }

        // Picks up the global language source "I2Languages" through ResourceManager (bundle managers, then Resources).
        public static void UpdateSources()
        {
            _sourcesLoaded = true;
            UnityEngine.Object asset = null;
            try { asset = ResourceManager.pInstance.LoadFromResources<GameObject>("I2Languages"); }
            catch (Exception e) { Debug.LogWarning("I2: no language source: " + e.Message); }
            var go = asset as GameObject;
            var src = go != null ? go.GetComponent<LanguageSource>() : null;
            if (src != null && !Sources.Contains(src)) Sources.Add(src);
        }

        // Translation of Term in the current language, or null when no source has it (LangBase then shows the term).
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            if (!_sourcesLoaded) UpdateSources();
            foreach (var s in Sources)
            {
                if (s == null) continue;
                string t = s.Find(Term, _code);
                if (t != null) return t; // RTL shaping is left to the host's display
            }
            return null;
        }
    }

    public class CoroutineManager : MonoBehaviour { }
    public class AutoChangeCultureInfo : MonoBehaviour { }
    public class Localize : MonoBehaviour { }
    public class LocalizeDropdown : MonoBehaviour { }
    public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager { }
    public class RegisterGlobalParameters : MonoBehaviour, ILocalizationParamsManager { }
    public class SetLanguage : MonoBehaviour { }
}
