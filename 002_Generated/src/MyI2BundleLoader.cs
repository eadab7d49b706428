/*
 * Registers a bundle manager with I2 Localization's ResourceManager, at most once per run.
 * Localization sources then load assets through AssetBundleLoader.Load, which falls back to
 * Resources.
 */
using System;
using I2.Loc;
using UnityEngine;

public class MyI2BundleLoader : IResourceManager_Bundles
{
    private static bool _registered = false;

    public static void RegisterABI2Source()
    {
        if (!_registered)
        {
            ResourceManager.pInstance.mBundleManagers.Add(new MyI2BundleLoader());
            LocalizationManager.UpdateSources();
            _registered = true;
        }
    }

    public T LoadFromBundle<T>(string path) where T : UnityEngine.Object
    {
        return AssetBundleLoader.Load<T>(path);
    }
}
