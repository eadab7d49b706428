/*
 * Answers IPlatform calls inside the process with fixed values, PlayerPrefs and Unity APIs,
 * without a native SDK. Login flows read saved credentials from PlayerPrefs and show a
 * LocalAccount panel when they are missing. Either way, the result becomes P_LoginData JSON and is
 * passed directly to the SDKCallback component on the Main GameObject. Those are the same method
 * names that the native platforms put in their callback strings. Most SDK actions are empty, and
 * GetAppCountry is the only member that reaches another platform implementation.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class PlatformLocal : IPlatform
{
    /// <summary>
    /// Chooses which server URL GetMainServerUrl returns and whether GetAppCountry asks another
    /// platform; it is empty by default.
    /// </summary>
    public static string TestPlatformName = string.Empty;
    /// <summary>
    /// Returned by device queries that have no local value. It is the text "null", not a null
    /// reference.
    /// </summary>
    private const string DefaultValueString = "null";

    private LocalAccount _localAccount;
    private SDKCallback _sdkCallback;

    /// <summary>
    /// A GameObject named Main carrying SDKCallback must already exist. Otherwise construction
    /// throws, and PlatformSdk.Switch never assigns the instance.
    /// </summary>
    public PlatformLocal()
    {
		GameObject g = GameObject.Find("Main");
		if (g == null) {
			throw new Exception("Can't find the SDKCallback GameObject: Main");
		}
		_sdkCallback = g.GetComponent<SDKCallback> ();
		if (_sdkCallback == null) {
			throw new Exception("Can't find the SDKCallback Component: Main");
		}
    }

    public void CopyAssetBundleZip(string path)
    {
    }

    public string getPlatformName()
	{
		return "local";
	}

	public string GetChannel()
	{
		return "local";
	}

	public virtual string GetMainServerUrl()
	{
        // A non-empty P16_MAIN_SERVER_URL environment variable overrides the table below.
        // Otherwise TestPlatformName picks the URL, and an empty or unknown name falls to the
        // default case.
        string envUrl = Environment.GetEnvironmentVariable("P16_MAIN_SERVER_URL");
        if (!string.IsNullOrEmpty(envUrl)) return envUrl;
        switch (TestPlatformName)
        {
            case "googleplay":
                return "http://p16sus.example";
            case "luobo":
                return "http://p16scn.example";
            case "googleplaynew":
                return "http://gs-tw-p16s.example";
			default:
				return "http://p16scn.example";
        }
	}

	public string GetPlatformOSType()
	{
		return "android";
	}

    public void DoLoginWithChannel(string channel)
    {
        // When both saved values are non-empty, they are reported at once with code 1 and the
        // password in login_session, and no panel is shown. The channel argument is not used.
        var playerName = PlayerPrefs.GetString("loginName", string.Empty);
        var playerPass = PlayerPrefs.GetString("loginPasswords", string.Empty);

        if (string.IsNullOrEmpty(playerName) || string.IsNullOrEmpty(playerPass))
        {
            ShowSwitchAccount((data) =>
            {
                this._sdkCallback.OnLogin(JsonUtility.ToJson(data));
            });
        }
        else
        {
            var retData = new P_LoginData
            {
                code = 1,
                login_id = playerName,
                login_session = playerPass,
                login_channel = "local"
            };
            this._sdkCallback.OnLogin(JsonUtility.ToJson(retData));
        }
    }

    public void SwitchAccountWithChannel(string channel)
    {
        ShowSwitchAccount((data) =>
        {
            this._sdkCallback.OnLogin(JsonUtility.ToJson(data));
        });
    }

    public void SwitchChannelAccountInGame(string channel)
    {
        ShowSwitchAccount((data) =>
        {
            this._sdkCallback.OnChannelAccountChangeInGame(JsonUtility.ToJson(data));
        });
    }

    public void LogoutChannelAccount(string channel)
    {
    }

    public void DoLogin()
    {
        var playerName = PlayerPrefs.GetString("loginName", string.Empty);
        var playerPass = PlayerPrefs.GetString("loginPasswords", string.Empty);

        if (string.IsNullOrEmpty(playerName) || string.IsNullOrEmpty(playerPass))
        {
			ShowSwitchAccount((data) => {
                this._sdkCallback.OnLogin(JsonUtility.ToJson(data));
			});
		} else {
			var retData = new P_LoginData {
			    code = 1,
                login_id = playerName,
                login_session = playerPass,
                login_channel = "local"
            };
            this._sdkCallback.OnLogin(JsonUtility.ToJson(retData));
        }
	}

	public void SwitchAccount()
	{
		ShowSwitchAccount((data) => {
            this._sdkCallback.OnLogin(JsonUtility.ToJson(data));
		});
	}

	/// <summary>
	/// Loads the LocalAccount prefab on the first call and reuses it afterwards. OnClose is
	/// reassigned on every call, so only the most recent caller's callback can fire. If the panel
	/// closes with an empty id or password, it is reactivated and the callback is not run, so the
	/// panel stays up until both are given.
	/// </summary>
	private void ShowSwitchAccount(Action<P_LoginData> callback)
	{
		if(_localAccount == null)
		{
			_localAccount = AssetBundleLoader.LoadInstance<LocalAccount>("pfb_LocalAccount");
		}

        _localAccount.OnClose = (loginid, pwd) =>
        {
            if (string.IsNullOrEmpty(loginid) || string.IsNullOrEmpty(pwd)) { _localAccount.gameObject.SetActive(true); return; }
            var ret = new P_LoginData
            {
                code = 1,
                login_id = loginid,
                login_session = pwd,
                login_channel = "local"
            };
            callback(ret);
        };

    	_localAccount.gameObject.SetActive(true);
	}

	public void DoPay(P_PaymentSendData data)
	{
    }

	public string GetDeviceModel()
	{
		return DefaultValueString;
	}

	public string GetDevicePushId()
	{
		return DefaultValueString;
	}

	public string GetDeviceId()
	{
	    var id = SystemInfo.deviceUniqueIdentifier;
	    // Keeps only the last 10 characters when the identifier is at least that long; for
	    // example, a 32-character id becomes its characters 22 to 31. Shorter ids are returned
	    // whole.
	    if (id.Length >= 10)
	    {
	        id = id.Substring(id.Length - 10);
	    }

	    return id;
	}

	public string GetPackageName()
	{
		return DefaultValueString;
	}

	public string GetDeviceIdIMEI()
	{
		return DefaultValueString;
	}

	public string GetDeviceIdfa()
	{
		return DefaultValueString;
	}

	public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
	{
		// Shows the URL in an OK alert and hands callback to that alert through SetCallback.
		Alert.Ok("包更：" + url).SetCallback(callback);
	}

    public void SubmitUinfo(P_DTData data)
	{
	}

	public void CreateUinfo(P_DTData data)
	{
	}

	public void CompleteGuide()
	{
	}

	public void GameInitSuccess()
	{
	}

	public string GetLanguage()
	{
		// Reports the game's own current language code, not a device setting.
		return LangManager.GetCurrentLangCode();
	}

    public void OpenCustomerService(P_ServiceParams data)
    {
	}


    public void PlatformLogEvent(string eventName, string extra)
    {
    }

    public void AFLogEvent(string eventName, string extra)
    {
    }

    public string GetInitTime()
    {
        return "0";
    }

    public string GetAppCountry()
    {
        // Without a test platform name the country is fixed to US. With one, the lazily created
        // PlatformAndroid is asked instead.
        if (string.IsNullOrEmpty(TestPlatformName))
        {
            return "US";
        }
        return realPlatform == null ? "US" : realPlatform.GetAppCountry();
    }

    private IPlatform _readPlatform;

    /// <summary>
    /// Created only on first use. Constructing it also replaces PlatformAndroid's shared Java class
    /// handle.
    /// </summary>
    private IPlatform realPlatform
    {
        get
        {
            if (_readPlatform == null)
            {
                _readPlatform = new PlatformAndroid();
            }

            return _readPlatform;
        }
    }

    public bool IsNeedSdkExit()
    {
        return false;
    }

    public void DoSdkExit()
    {
    }

    public string GetClipBoardString()
    {
        var str = GUIUtility.systemCopyBuffer;
        // A null clipboard is returned as an empty string.
        return str ?? string.Empty;
    }

    public string GetLogoType()
    {
        return "1";
    }

    public P_SDKConfig GetSDKConfig()
    {
        // LangMode 0 equals P_SDKConfig.EnumLangMode.MultiLanguage.
        return new P_SDKConfig {
            DefaultLang = "zh",
            LangMode = 0
        };
    }

    public void OnGameLogout()
    {
    }

    public bool IsCoverRelogin()
    {
        return false;
    }

    public bool IsOversea()
    {
        return false;
    }
}
