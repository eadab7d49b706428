/*
 * Implements IPlatform on iOS through a single native entry point, UnityOcBridge, which takes a
 * function name and a string argument and returns a string. Each method picks a name and builds
 * its argument the same way the Android version does: an empty string for queries, a config key
 * for getGameConfig, or JsonUtility JSON for actions. A Main:Method callback string is included
 * where the Android version includes one. A few methods differ: CopyAssetBundleZip does nothing,
 * GameInitSuccess sends no device data, and GetInitTime returns "0" without calling native code.
 */
using LitJson;
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class PlatformIos : IPlatform 
{
	#region extern bridge wrappers
	/// <summary>
	/// "__Internal" binds the function to native code linked into the app binary itself, so calls
	/// only resolve in a build that contains that symbol.
	/// </summary>
	[DllImport("__Internal")]
	private static extern string UnityOcBridge(string funcName, string param);
	#endregion


	/// <summary>
	/// Holds no state; every call goes straight to the bridge.
	/// </summary>
	public PlatformIos(){}

    public void CopyAssetBundleZip(string path)
    {
    }

    public string getPlatformName()
	{
		return UnityOcBridge ("PlatformGetName", string.Empty);
	}

	public string GetChannel()
	{
		return UnityOcBridge ("PlatformGetChannel", string.Empty);
	}

	public string GetMainServerUrl()
	{
		return UnityOcBridge ("getMainServerUrl", string.Empty);
	}

	public string GetPlatformOSType()
	{
		return UnityOcBridge ("getPlatformOS", string.Empty);
	}

    public void DoLoginWithChannel(string channel)
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnLogin", // 回调函数位置
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        // For actions the bridge's return value is discarded.
        UnityOcBridge("PlatformLoginWithChannel", sendDataJson);
    }

    public void SwitchAccountWithChannel(string channel)
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnLogin",
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        UnityOcBridge("PlatfromSwitchAccountWithChannel", sendDataJson);
    }

    public void SwitchChannelAccountInGame(string channel)
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnChannelAccountChangeInGame", // 回调函数位置
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        // Same native function as SwitchAccountWithChannel; only the callback string differs.
        UnityOcBridge("PlatfromSwitchAccountWithChannel", sendDataJson);
    }

    public void LogoutChannelAccount(string channel)
    {
        // The channel is passed raw, not wrapped in JSON like the other channel calls.
        UnityOcBridge("doChannelLogout", channel);
    }

    public void DoLogin()
	{
		P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:OnLogin", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		UnityOcBridge ("PlatformLogin", sendDataJson);
	}

	public void SwitchAccount()
	{
		P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:OnLogin", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		UnityOcBridge ("PlatformSwitchAccount", sendDataJson);
	}

	public void DoPay(P_PaymentSendData data)
	{
		// The payment data becomes a JSON string inside otherParams, so the outer JSON contains it
		// escaped and the receiver must parse it twice.
		P_PayParams sendData = new P_PayParams {
			callback = "Main:OnPay", // 回调函数位置
			otherParams = JsonUtility.ToJson (data)
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		UnityOcBridge("PlatformPay", sendDataJson);
	}

	public string GetDeviceModel()
	{
		return UnityOcBridge ("getDeviceModel", string.Empty);
	}

	public string GetDevicePushId()
	{
		return UnityOcBridge ("getDevicePushId", string.Empty);
	}

	public string GetDeviceId()
	{
		return UnityOcBridge ("getDeviceId", string.Empty);
	}

	public string GetPackageName()
	{
		return UnityOcBridge ("getPackageName", string.Empty);
	}

	public string GetDeviceIdIMEI()
	{
		return UnityOcBridge ("getDeviceImei", string.Empty);
	}

	public string GetDeviceIdfa()
	{
		return UnityOcBridge ("getDeviceIdfa", string.Empty);
	}

	public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
	{
		string sendStr = JsonUtility.ToJson(new P_UpdateParams()
			{
				url = url,
				mode = mode,
				force = force
			});
		
		UnityOcBridge("doPackageUpdate", sendStr);
	}

	public void SubmitUinfo(P_DTData data)
	{
		// 和服务器状态同步
		string sendJsonData = JsonUtility.ToJson(data);
		UnityOcBridge ("PlatformSubmitUinfo", sendJsonData);
    }

	public void CreateUinfo(P_DTData data)
	{
		string sendJsonData = JsonUtility.ToJson (data);
		// 创建角色时用的
		UnityOcBridge ("PlatformCreateUinfo", sendJsonData);
	}

	public void CompleteGuide()
	{
		UnityOcBridge ("PlatformCompleteGuide", string.Empty);
	}

	public void GameInitSuccess()
	{
		// Passes an empty string, whereas the Android version sends device info JSON.
		UnityOcBridge ("gameInitSuccess", string.Empty);
	}

	public string GetLanguage()
	{
		return UnityOcBridge ("getLanguage", string.Empty);
	}

    public void OpenCustomerService(P_ServiceParams data)
    {
        string sendJsonData = JsonUtility.ToJson(data);
        UnityOcBridge("PlatformOpenKefu", sendJsonData);
    }

    public void PlatformLogEvent(string eventName, string extra)
    {
		P_PlatformLogEvent data = new P_PlatformLogEvent {
			eventName = eventName,
			extra = extra
		};
		string sendDataJson = JsonUtility.ToJson (data);
		UnityOcBridge("PlatformLogEvent", sendDataJson);
    }

    public void AFLogEvent(string eventName, string extra)
    {
        P_PlatformLogEvent data = new P_PlatformLogEvent
        {
            eventName = eventName,
            extra = extra
        };
        string sendDataJson = JsonUtility.ToJson(data);
        UnityOcBridge("afLogEvent", sendDataJson);
    }

    public string GetInitTime()
    {
        // Fixed value; no native call is made.
        return "0";
    }

    public string GetAppCountry()
    {
        return UnityOcBridge("getAppCountry", string.Empty);
    }

    public bool IsNeedSdkExit()
    {
        // Only the exact string "1" counts as true; any other reply, including null, gives false.
        var ret = UnityOcBridge("getGameConfig", "NeedSdkExit");
        return ret == "1";
    }

    public void DoSdkExit()
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:DoExitGame", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);

        UnityOcBridge("PlatformDoSdkExit", sendDataJson);
    }

    public string GetClipBoardString()
    {
        return UnityOcBridge("getClipBoardString", string.Empty);
    }

    public string GetLogoType()
    {
        return UnityOcBridge("getGameConfig", "LogoType");
    }

    public P_SDKConfig GetSDKConfig()
	{
		var retStr = UnityOcBridge("getSDKConfig", string.Empty);
		// Uses LitJson, so the returned JSON keys must match the P_SDKConfig field names.
		return JsonMapper.ToObject<P_SDKConfig>(retStr);
	}

    public void OnGameLogout()
    {
        UnityOcBridge("onGameLogout", string.Empty);
    }

    public bool IsCoverRelogin()
    {
        var ret = UnityOcBridge("getGameConfig", "CoverRelogin");
        return ret == "1";
    }

    public bool IsOversea()
    {
        var ret = UnityOcBridge("getGameConfig", "Oversea");
        return ret == "1";
    }
}
