/*
 * Loads Unity asset bundles from the writable bundle directory and caches each one by name in a
 * static dictionary. It loads assets from those bundles, or from Resources when a bundle file is
 * absent. Dependencies come from the main AssetBundleManifest, which is read once and kept. Scene
 * bundles can be loaded at once or queued in a MultiBundleLoader. The static Update must then be
 * called regularly: each call loads at most one uncached bundle, and it fires a loader's
 * OnAllLoaded once that loader's queue is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AssetBundleLoader
{
    public class MultiBundleLoader
    {
        public readonly string Name;

        public Action OnAllLoaded;

        public readonly List<string> WaitingBundles = new List<string>();

        public readonly List<string> LoadedBundles = new List<string>();

        internal MultiBundleLoader(string name, Action onAllLoaded)
        {
            Name = name;
            OnAllLoaded = onAllLoaded;
        }

        public bool IsDone()
        {
            return WaitingBundles.Count == 0;
        }

        public float GetProgress()
        {
            // Fraction of queued bundles already taken off the queue. For a scene with three
            // dependencies, after the first MoveNext loads the scene bundle, this is 1 / (1 + 3) =
            // 0.25.
            return (float)LoadedBundles.Count / (float)(LoadedBundles.Count + WaitingBundles.Count);
        }

        /// <summary>
        /// Takes names off the front of the queue and skips any already in the cache, stopping once
        /// it has synchronously loaded one uncached bundle. It returns true if it loaded one, and
        /// false once the queue empties with nothing new loaded.
        /// </summary>
        public bool MoveNext()
        {
            bool started = false;
            while (WaitingBundles.Count > 0 && !started)
            {
                string path = WaitingBundles[0];
                WaitingBundles.RemoveAt(0);
                LoadedBundles.Add(path);
                if (!loadedAssetBundle.ContainsKey(path))
                {
                    LoadAssetBundle(path);
                    started = true;
                }
            }
            return started;
        }
    }

    private static AssetBundleManifest _mainManifest;

    /// <summary>
    /// Keyed by bundle name. A null value records a bundle whose file was missing, so that file is
    /// not looked up on disk again.
    /// </summary>
    private static readonly Dictionary<string, AssetBundle> loadedAssetBundle = new Dictionary<string, AssetBundle>();

    private static readonly List<MultiBundleLoader> multiBundleLoaders = new List<MultiBundleLoader>();

    public static T LoadInstance<T>(string assetName) where T : UnityEngine.Object
    {
        T val = Load<T>(assetName);
        return UnityEngine.Object.Instantiate(val);
    }

    /// <summary>
    /// The bundle is chosen from the asset name and type; a null bundle sends the same asset name
    /// to Resources instead.
    /// </summary>
    public static T Load<T>(string assetName) where T : UnityEngine.Object
    {
        string bundleName = AssetNameToAssetBundleName(assetName, typeof(T));
        AssetBundle assetBundle = LoadAssetBundle(bundleName);
        if (assetBundle != null)
        {
            return LoadAsset(assetBundle, assetName, typeof(T)) as T;
        }
        return Resources.Load<T>(assetName);
    }

    public static AssetBundle LoadSceneAssetBundle(string sceneName)
    {
        AssetBundle result = LoadAssetBundle("scenes/" + sceneName.ToLower() + ".unity3d");
        // result.name is read directly, so the scene bundle file must exist in the writable
        // directory.
        string[] allDependencies = MainManifest.GetAllDependencies(result.name);
        string[] array = allDependencies;
        foreach (string assetBundleName in array)
        {
            LoadAssetBundle(assetBundleName);
        }
        return result;
    }

    private static AssetBundleManifest MainManifest
    {
        get
        {
            if (_mainManifest == null)
            {
                AssetBundle assetBundle = LoadAssetBundle("AssetBundle");
                _mainManifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                // Unload(false) drops the manifest bundle and its cache entry but keeps the
                // manifest object already loaded from it.
                UnloadAssetBundle(assetBundle);
            }
            return _mainManifest;
        }
    }

    private static UnityEngine.Object LoadAsset(AssetBundle assetBundle, string assetName, Type type)
    {
        // Dependencies are loaded before the asset so that its references into other bundles can
        // resolve.
        string[] allDependencies = MainManifest.GetAllDependencies(assetBundle.name);
        string[] array = allDependencies;
        foreach (string assetBundleName in array)
        {
            LoadAssetBundle(assetBundleName);
        }
        // Only the file-name part of assetName is looked up in the bundle. Component types load
        // the GameObject of that name and return its component.
        string name = Path.GetFileName(assetName);
        UnityEngine.Object asset = null;
        if (type.IsSubclassOf(typeof(Component)))
        {
            asset = assetBundle.LoadAsset<GameObject>(name).GetComponent(type);
        }
        else
        {
            asset = assetBundle.LoadAsset(name, type);
        }
        return asset;
    }

    private static AssetBundle LoadAssetBundle(string assetBundleName)
    {
        AssetBundle result = null;
        if (loadedAssetBundle.ContainsKey(assetBundleName))
        {
            return loadedAssetBundle[assetBundleName];
        }
        string path = FileStrategy.WritableAssetBundleDir + "/" + assetBundleName;
        if (File.Exists(path))
        {
            result = AssetBundle.LoadFromFile(path);
        }
        loadedAssetBundle.Add(assetBundleName, result);
        return result;
    }

    public static MultiBundleLoader LoadSceneAssetBundleAsyn(string sceneName, Action onSceneLoaded)
    {
        string assetBundleName = "scenes/" + sceneName.ToLower() + ".unity3d";
        MultiBundleLoader multiBundleLoader = new MultiBundleLoader(sceneName, onSceneLoaded);
        multiBundleLoader.WaitingBundles.Add(assetBundleName);
        // Dependencies are looked up by the scene bundle's name without loading it, and are queued
        // after the scene bundle itself.
        string[] allDependencies = MainManifest.GetAllDependencies(assetBundleName);
        string[] array = allDependencies;
        foreach (string item in array)
        {
            multiBundleLoader.WaitingBundles.Add(item);
        }
        multiBundleLoaders.Add(multiBundleLoader);
        return multiBundleLoader;
    }

    public static void Update()
    {
        bool busy = false;
        // A loader whose MoveNext returns false is finished. Its OnAllLoaded runs without a null
        // check, and the next loader is tried in the same call. A true result ends the call.
        while (multiBundleLoaders.Count > 0 && !busy)
        {
            if (multiBundleLoaders[0].MoveNext())
            {
                busy = true;
            }
            else
            {
                multiBundleLoaders[0].OnAllLoaded();
                multiBundleLoaders.RemoveAt(0);
            }
        }
    }

    private static void UnloadAssetBundle(AssetBundle assetBundle)
    {
        loadedAssetBundle.Remove(assetBundle.name);
        assetBundle.Unload(false);
    }

    private static string AssetNameToAssetBundleName(string path, Type type)
    {
        string name = path.Replace(' ', '_');
        if (type == typeof(Sprite))
        {
            string lowerName = name.ToLower();
            // For sprites the last character is replaced with 'x', so "UI/Icon 1" maps to
            // "ui/icon_x.unity3d"; any other type maps it to "ui/icon_1.unity3d".
            lowerName = lowerName.Substring(0, lowerName.Length - 1) + 'x';
            return lowerName + ".unity3d";
        }
        return name.ToLower() + ".unity3d";
    }
}
