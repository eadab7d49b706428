/*
 * Keeps the app's version in PlayerPrefs and runs the startup update check. Check initializes
 * state, stores the caller's callback and asks the server which update applies. The reply leads to
 * no update, a hot update through HotUpdateManager, or a package update through the platform SDK,
 * and each path ends in OnUpdateFinish. DoInit compares the stored origin version with the
 * built-in VERSION to detect a first install or an install over a different build, and resets the
 * stored versions in both cases.
 */
using LitJson;
using System;
using System.IO;
using UnityEngine;

public class VersionManager
{
    private static string _version; // 原则上本地的移动项目版本应该只维护这一个版本号
    private const string VERSION = "0.8.0.0";
    private const string KeyVersion = "version";
    private const string KeyOriginVersion = "originVersion";
    /// <summary>
    /// Check sets this and OnUpdateFinish reads it; a later Check replaces it.
    /// </summary>
    private static Action<string, bool, UpdateType> _onUpdateFinish;

    public static void Check(Action<string, bool, UpdateType> onUpdateFinish)
    {
        DoInit();
        BuglySDK.Init();
        _onUpdateFinish = onUpdateFinish;
        CheckUpdate();
    }

    public static void ResetVersion()
    {
        SetOriginVersion(VERSION);
        SetVersion(VERSION);
    }

    private static void DoInit()
    {
        // A first install has no origin key, while an install over a different build has an origin
        // that no longer equals VERSION. In all other cases nothing is reset.
        if (IsFirstInstall())
            ResetVersion();
        else if (IsCoverInstall())
        {
            ResetVersion();
            // Only an install over a different build also deletes the three files in the writable
            // directory.
            ClearWritableDir();
        }
        else
        {
        }
    }

    private static void ClearWritableDir()
    {
        string p16 = String.Format("{0}/{1}", FileStrategy.WritableDir, "p16.db");
        if (File.Exists(p16))
            File.Delete(p16);

        string hotUpdateDll = String.Format("{0}/{1}", FileStrategy.WritableDir, FileStrategy.HotFixDll + ".dll");
        if (File.Exists(hotUpdateDll))
            File.Delete(hotUpdateDll);
     
        string _files = String.Format("{0}/{1}", FileStrategy.WritableDir, "_files.txt");     
        if (File.Exists(_files))
            File.Delete(_files);
    }

    // 新安装
    public static bool IsFirstInstall()
    {
        return !PlayerPrefs.HasKey(KeyOriginVersion);
    }

    // 覆盖安装
    public static bool IsCoverInstall()
    {
        return VERSION != GetOriginVersion();
    }

    private static void SetOriginVersion(string version)
    {
        PlayerPrefs.SetString(KeyOriginVersion, version);
    }

    internal static void SetVersion(string version)
    {
        PlayerPrefs.SetString(KeyVersion, version);
        // GetVersion returns this cached value afterward, so PlayerPrefs and the cache are updated
        // together.
        _version = version;
    }

    public static string GetVersion()
    {
        // DoInit runs on every call, so an install over a different build is detected even before
        // Check runs. PlayerPrefs is read only while the cache is still null.
        DoInit();
        if (_version == null)
        {
            var v = GetVersionFromFile() ?? VERSION;
            SetVersion(v);
        }
        return _version;
    }

    private static string GetVersionFromFile()
    {
        return PlayerPrefs.HasKey(KeyVersion) ? PlayerPrefs.GetString(KeyVersion) : null;
    }

    public static string GetOriginVersion()
    {
        // A missing key reads as VERSION here. IsFirstInstall tests the key itself, so DoInit
        // still tells the two cases apart.
        return PlayerPrefs.HasKey(KeyOriginVersion) ? PlayerPrefs.GetString(KeyOriginVersion) : VERSION;
    }



    private static void OnUpdateFinish(string errorInfo, bool isForce, UpdateType updateType)
    {
        // now we know source so we can register the AssetBundleI2Source
        MyI2BundleLoader.RegisterABI2Source();

        if (_onUpdateFinish != null)
            _onUpdateFinish(errorInfo, isForce, updateType);
    }

    public static void CheckUpdate()
    {
        var url = Config.GetServerUpdateUrl();
        _JDHttp.Instance.Send(Lang.Get("正在检查游戏版本"), url, OnData);
    }

    static void OnData(string response, string errorMsg)
    {
        // On a transport failure, retry closes the alert and sends the check again, and cancel
        // quits the app. Neither path reaches OnUpdateFinish.
        if (errorMsg != null)
        {
            var alert = Alert.YesNo(Lang.Get("检查游戏版本失败，服务器无响应，请稍后再试"));
            alert.SetYesButonText(Lang.Get("重试"));
            alert.SetNoButonText(Lang.Get("取消"));
            alert.SetYesCallback(delegate()
            {
                alert.Close();
                CheckUpdate();
            });
            alert.SetNoCallback(Application.Quit);
            return;
        }

        try
        {
            var updateData = JsonMapper.ToObject<P_UpdateData>(response);
            UpdateType updateType = updateData.type;
            switch (updateType)
            {
                case UpdateType.NONE:
                    OnUpdateFinish(null, false, UpdateType.NONE);
                    break;
                case UpdateType.HOT_UPDATE:
                    // A hot update without a file list is thrown into the catch below, which shows
                    // the network-failure alert.
                    if (string.IsNullOrEmpty(updateData.data))
                        throw new Exception("The hotupdate fileListInfo is null: " + response);
                    HotUpdate(updateData);
                    break;
                case UpdateType.PACKAGE_UPDATE:
                    PlatformSdk.GetInstance().DoPackageUpdate(updateData.url, (int)updateData.mode, updateData.force, delegate()
                    {
                        OnUpdateFinish(null, false, UpdateType.PACKAGE_UPDATE);
                    });
                    break;
                default:
                    throw new Exception("Undefined update type: " + updateType);
            }
        }
        catch (Exception)
        {
            Alert.Ok(Lang.Get("版本更新失败,请检查您的网络设置"));
        }
    }

    static void HotUpdate(P_UpdateData data)
    {
        HotUpdateManager.Instance.HotUpdate(data, delegate(string error, bool isforce)
        {
            OnUpdateFinish(error, isforce, UpdateType.HOT_UPDATE);
        });
    }
}

public class P_UpdateData
{
    public UpdateType type;
    public string newver;
    public string url;
    public string url_hotfix;
    public PackageUpdateMode mode;
    public string data;
    /// <summary>
    /// Defaults to 1 when the server reply leaves it out.
    /// </summary>
    public int force = 1;
}
