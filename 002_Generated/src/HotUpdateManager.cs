/*
 * Compares a server-supplied patch list with the locally known one, downloads only new or changed
 * patch files, checks each one's path and MD5, and writes it under the writable directory.
 * HotUpdate builds the update list and a merged list, and asks the user first when not on a
 * local-area network. Download then turns the patches into parallel arrays and stores their MD5s
 * in _patchMd5s, which the DoDownload callback reads by file index. The new version and merged
 * list are saved only when every file has been written; otherwise the error goes to the finish
 * callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class HotUpdateManager
{
    private static HotUpdateManager _instance;

    /// <summary>
    /// Expected MD5 for each patch, indexed like the files array given to DoDownload; Download
    /// refills it before each run, so it must be set before any download callback fires.
    /// </summary>
    private string[] _patchMd5s;

    public static HotUpdateManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HotUpdateManager();
            }
            return _instance;
        }
    }

    private void DoDownload(string urlRoot, string[] files, int[] sizes, System.Action<string> onAllFinish)
    {
        var go = UnityEngine.Object.Instantiate(
            AssetBundleLoader.Load<GameObject>("pfb_Downloader")
        );
        var downloader = go.GetComponentInChildren<Downloader>();
        // The callback returns true only when file index was written and is not the last one; in
        // every other case it passes writeResult to onAllFinish (null means every file succeeded)
        // and returns false.
        downloader.Download(urlRoot, files, sizes, (index, r) =>
        {
            string writeResult;

            if (r.Error != null)
            {
                writeResult = string.Format("download patch[{2}] fail\n url = {0}\n http error = {1} ", r.Url, r.Error, index);
            }
            else
            {
                var downloadedPath = files[index];
                // Entries in files are relative paths from the server list, so the joined path is
                // checked against the writable directory before anything is written.
                var saveFilePath = FileStrategy.WritableDir + "/" + downloadedPath;
                if (!IsInsideDir(FileStrategy.WritableDir, saveFilePath))
                {
                    writeResult = string.Format("invalid patch[{1}] path = {0}", downloadedPath, index);
                }
                else if (!IsMd5Match(r.Data, _patchMd5s[index]))
                {
                    writeResult = string.Format("patch[{1}] md5 mismatch path = {0}", downloadedPath, index);
                }
                else
                {
                    writeResult = CreateHotFixFile(saveFilePath, r.Data);
                }
                if (writeResult == null)
                {
                    // With 3 files, indices 0 and 1 return true on success, while index 2 falls
                    // through and reports null to onAllFinish.
                    var isLastFile = index >= files.Length - 1;
                    if (!isLastFile)
                    {
                        return true;
                    }
                }
            }

            if (onAllFinish != null)
            {
                onAllFinish(writeResult);
            }
            return false;
        });
    }

    private static bool IsInsideDir(string baseDir, string path)
    {
        try
        {
            // Adding "/" before normalizing makes the root end in a separator, so a sibling such
            // as "dirX/a" does not match "dir/". The length test rejects the root itself, and any
            // exception from GetFullPath counts as outside.
            var root = Path.GetFullPath(baseDir + "/");
            var full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private static bool IsMd5Match(byte[] bytes, string expected)
    {
        using (var md5 = System.Security.Cryptography.MD5.Create())
        {
            // BitConverter gives uppercase hex joined by dashes; once the dashes are removed, a
            // case-insensitive compare also accepts lowercase expected hashes.
            var hash = BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "");
            return string.Equals(hash, expected, StringComparison.OrdinalIgnoreCase);
        }
    }

    private static string CreateHotFixFile(string path, byte[] bytes)
    {
        try
        {
            var fileInfo = new System.IO.FileInfo(path);
            FileStream sw;
            if (fileInfo.Exists)
            {
                // OpenWrite does not truncate, so the length is reset to keep an older, longer
                // file from leaving stale bytes at the end.
                sw = fileInfo.OpenWrite();
                sw.SetLength(0);
            }
            else
            {
                var directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                sw = fileInfo.Create();
            }
            sw.Write(bytes, 0, bytes.Length);
            sw.Close();
        }
        catch (Exception e)
        {
            // Returns the exception text on failure and null on success, the convention DoDownload
            // checks.
            return e.ToString();
        }
        return null;
    }

    private static List<HotfixMetaInfo> GetUpdateList(string newListData, out string mergedList)
    {
        // Paths whose MD5 is unchanged are skipped. Changed paths replace the old entry and new
        // paths are added, and both kinds go into the update list. Old entries missing from the
        // new list stay in mergedList.
        var newList = HotfixMetaInfo.ToList(newListData);
        var oldList = GetOldList();
        var updateList = new List<HotfixMetaInfo>(32);
        foreach (var newMetaInfo in newList)
        {
            HotfixMetaInfo oldMetaInfo;
            if (oldList.TryGetValue(newMetaInfo.Path, out oldMetaInfo))
            {
                if (newMetaInfo.Md5 == oldMetaInfo.Md5)
                {
                    continue;
                }
                else
                {
                    oldList[newMetaInfo.Path] = newMetaInfo;
                }
            }
            else
            {
                oldList.Add(newMetaInfo.Path, newMetaInfo);
            }
            updateList.Add(newMetaInfo);
        }

        mergedList = HotfixMetaInfo.ToString(oldList);
        return updateList;
    }

    private static Dictionary<string, HotfixMetaInfo> GetOldList()
    {
        string text;
        var cachedPath = FileStrategy.WritableDir + "/_files.txt";
        var initPackagePath = "_files.txt";
        // The cached list is written only after a successful update; until one happens, the list
        // shipped in streaming assets is the baseline.
        if (File.Exists(cachedPath))
        {
            text = File.ReadAllText(cachedPath);
        }
        else
        {
            text = GLobal.LoadFileTextFromStreamingAssets(initPackagePath, true);
        }
        return HotfixMetaInfo.ToDictionary(text);
    }

    public void HotUpdate(P_UpdateData data, Action<string, bool> onUpdateFinish)
    {
        bool isForce = data.force == 1;
        List<HotfixMetaInfo> updateList;
        string mergedFileList;

        updateList = GetUpdateList(data.data, out mergedFileList);
        // When nothing has changed, the version is recorded at once and no download runs.
        if (updateList.Count == 0)
        {
            VersionManager.SetVersion(data.newver);
            onUpdateFinish(null, isForce);
            return;
        }

        // Total byte size of the changed patches, used only in the confirmation prompt.
        int size = 0;
        foreach (var item in updateList)
        {
            size += item.Size;
        }

        // Only local-area reachability downloads without asking; carrier data or no reachability
        // shows the prompt.
        bool isNetworkWifi = Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork;
        if (isNetworkWifi)
        {
            Download(data, updateList, mergedFileList, onUpdateFinish);
        }
        else
        {
            var alert = Alert.YesNo(string.Format(Lang.Get("发现新版本: {0}\n更新包数量: {1}\n更新包大小: {2}B"), data.newver, updateList.Count, GLobal.NumFormat_3(size)));
            alert.AlertText.alignment = TextAnchor.MiddleLeft;
            alert.SetYesButonText(Lang.Get("更新")).SetYesCallback(() =>
            {
                alert.Close();
                this.Download(data, updateList, mergedFileList, onUpdateFinish);
            });
            alert.SetNoButonText(Lang.Get("退出")).SetNoCallback(() =>
            {
                // Declining still passes the force flag, so the caller decides what happens next.
                onUpdateFinish("user cancel", isForce);
            });
        }
        return;
    }

    private void Download(P_UpdateData data, List<HotfixMetaInfo> patches, string mergedFileList, Action<string, bool> onUpdateFinish)
    {
        var url = data.url_hotfix;
        var count = patches.Count;
        var patchFiles = new string[count];
        var sizes = new int[count];
        _patchMd5s = new string[count];
        for (int i = 0; i < count; i++)
        {
            var patch = patches[i];
            patchFiles[i] = patch.Path;
            sizes[i] = patch.Size;
            _patchMd5s[i] = patch.Md5;
        }

        DoDownload(url, patchFiles, sizes, error =>
        {
            if (error == null) // success
            {
                VersionManager.SetVersion(data.newver);
                // The merged list is persisted only here, so a failed run computes the same diff
                // next time.
                File.WriteAllText(FileStrategy.WritableDir + "/_files.txt", mergedFileList);
                Alert.Ok(Lang.Get("更新成功")).SetCallback(() =>
                {
                    onUpdateFinish(null, data.force == 1);
                });
            }
            else
            {
                // On failure the error is reported and shown, and neither the version nor the file
                // list is updated.
                var errInfo = "hot patch downloadAndDecompress failed: " + error;
                BuglySDK.ReportException(new Exception(errInfo), "hot update error");

                Alert.Ok(Lang.Get("更新失败: ") + errInfo).SetCallback(() =>
                {
                    onUpdateFinish(errInfo, data.force == 1);
                });
            }
        });
    }
}
