using System.IO;
using UnityEngine;

/// <summary>
/// Where the launcher keeps files: the writable dir holds hot-update files (the hot-fix dll,
/// p16.db, _files.txt) and the unzipped asset bundles; StreamingAssets holds what ships with the
/// package.
/// </summary>
public static class FileStrategy
{
    public const string HotFixDll = "Assembly-CSharp";
    private const string AssetBundleZip = "assetbundles.zip";

    public static string WritableDir
    {
        get
        {
            string dir = Application.persistentDataPath;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
    }

    public static string WritableAssetBundleDir
    {
        get { return WritableDir + "/AssetBundles"; }
    }

    /// <summary>
    /// On Android this is a jar URL ("jar:file://..."), which File cannot open.
    /// </summary>
    public static string StreamAssetBundleZipPath
    {
        get { return Application.streamingAssetsPath + "/" + AssetBundleZip; }
    }

    public static string PersistentAssetBundleZipPath
    {
        get { return WritableDir + "/" + AssetBundleZip; }
    }

    /// <summary>
    /// The hot-updated dll in WritableDir wins over the one shipped in StreamingAssets.
    /// </summary>
    public static byte[] LoadDll()
    {
        string path = WritableDir + "/" + HotFixDll + ".dll";
        if (!File.Exists(path))
        {
            path = Application.streamingAssetsPath + "/" + HotFixDll + ".dll";
        }
        return File.ReadAllBytes(path);
    }
}
