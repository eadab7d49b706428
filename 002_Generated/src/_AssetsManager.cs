/*
 * Extracts the packaged asset-bundle zip into the writable bundle directory and shows progress on
 * a slider and text. This happens on a first or cover install, or while a PlayerPrefs flag says
 * extraction is still needed. Start picks the initial state, and Update starts the extraction
 * once. When unzip progress reaches 1, the flag is cleared, and the next Update destroys this
 * object and calls the callback given to SetCallback. On failure the target directory is deleted,
 * an error alert is shown and the exception is reported, while the state stays Running.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _AssetsManager : MonoBehaviour
{
	private enum UnZipStatus
	{
		Beginning,
		Running,
		Endding
	}

	[SerializeField]
	private Text _loadingText;

	[SerializeField]
	private Slider _slider;

	private Action _onFinish;

	/// <summary>
	/// Static, so every instance of this component shares the same state.
	/// </summary>
	private static UnZipStatus _assetStatus;

	private static string KeyNeedUncompressAssets = "NeedUncompressAssets";

	private void Start()
	{
		_assetStatus = (CheckNeedUncompressAssets() ? UnZipStatus.Beginning : UnZipStatus.Endding);
	}

	private bool CheckNeedUncompressAssets()
	{
		if (VersionManager.IsFirstInstall() || VersionManager.IsCoverInstall())
		{
			ClearOldPackage();
			PlayerPrefs.SetString(KeyNeedUncompressAssets, "true");
			return true;
		}
		// A missing key reads as "true"; any stored value other than "true" skips extraction.
		string value = PlayerPrefs.GetString(KeyNeedUncompressAssets, "true");
		if (value == null || !(value == "true"))
		{
			return false;
		}
		return true;
	}

	public void SetCallback(Action callback)
	{
		_onFinish = callback;
	}

	private void Update()
	{
		switch (_assetStatus)
		{
		case UnZipStatus.Beginning:
			_assetStatus = UnZipStatus.Running;
			UnZipAssetBundleToWritablePath();
			break;
		case UnZipStatus.Endding:
			UnityEngine.Object.Destroy(base.gameObject);
			if (_onFinish != null)
			{
				_onFinish();
			}
			break;
		}
	}

	private void OnFinishUnZipAssets()
	{
		PlayerPrefs.SetString(KeyNeedUncompressAssets, "false");
		_assetStatus = UnZipStatus.Endding;
		if (File.Exists(FileStrategy.PersistentAssetBundleZipPath))
		{
			File.Delete(FileStrategy.PersistentAssetBundleZipPath);
		}
	}

	private void UnZipAssetBundleToWritablePath()
	{
		try
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(FileStrategy.WritableAssetBundleDir);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			_loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), 0);
			string zipPath = FileStrategy.StreamAssetBundleZipPath;
			// When the streaming path contains "://", the platform SDK is asked to copy the zip to
			// the persistent path. If no file exists at the chosen path, the zip is read through
			// WWW into memory instead.
			if (zipPath.Contains("://"))
			{
				zipPath = FileStrategy.PersistentAssetBundleZipPath;
				PlatformSdk.GetInstance().CopyAssetBundleZip(zipPath);
			}
			if (!File.Exists(zipPath))
			{
				zipPath = FileStrategy.StreamAssetBundleZipPath;
				using (WWW www = new WWW(zipPath))
				{
					// Loops on the main thread until the WWW download completes.
					while (!www.isDone)
					{
					}
					if (!string.IsNullOrEmpty(www.error))
					{
						throw new Exception(www.error);
					}
					MemoryStream input = new MemoryStream(www.bytes);
					StartCoroutine(JDZip.UnZipAsync(input, FileStrategy.WritableAssetBundleDir, string.Empty, true, delegate(float process)
					{
						_slider.value = process;
						// Progress 0.456 shows as 45 percent, and reaching 1 triggers
						// OnFinishUnZipAssets.
						_loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), (int)(process * 100f));
						if (process >= 1f)
						{
							OnFinishUnZipAssets();
						}
					}));
				}
			}
			else
			{
				StartCoroutine(JDZip.UnZipAsync(zipPath, FileStrategy.WritableAssetBundleDir, string.Empty, true, delegate(float process)
				{
					_slider.value = process;
					_loadingText.text = string.Format(Lang.Get("解压游戏资源{0}%"), (int)(process * 100f));
					if (process >= 1f)
					{
						OnFinishUnZipAssets();
					}
				}));
			}
		}
		catch (Exception ex)
		{
			GLobal.DeleteDir(FileStrategy.WritableAssetBundleDir);
			Alert.Error(ex.Message, ex.StackTrace);
			BuglyAgent.ReportException(ex, "解压资源错误");
		}
	}

	private void ClearOldPackage()
	{
		GLobal.DeleteDir(FileStrategy.WritableAssetBundleDir);
	}
}
