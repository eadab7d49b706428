/*
 * Implements IPlatform on Android by forwarding every call to static methods of one Java class
 * through AndroidJavaClass. Queries pass a method name with an empty string or a config key, and
 * return the Java string unchanged. Actions first serialize their arguments to JSON with
 * JsonUtility. Login, account switch, pay and SDK exit requests also carry a Main:Method callback
 * string for the native side to use. The Java class name and every method-name string are looked
 * up by name when the call runs, so each must match the native code exactly.
 */
using LitJson;
using System;
using UnityEngine;

public class PlatformAndroid : IPlatform 
{
    /// <summary>
    /// Shared by all instances. Each new PlatformAndroid replaces it, and every method uses the
    /// handle that was created last.
    /// </summary>
    private static AndroidJavaClass _jc; 

    public PlatformAndroid(){
        _jc = new AndroidJavaClass("com.rentarel.MyPlatform");
	}

    public void CopyAssetBundleZip(string path)
    {
        _jc.CallStatic("copyAssetBundleZip", path);
    }

	public string getPlatformName()
	{
		return _jc.CallStatic<string> ("PlatformGetName", string.Empty);
	}

	public string GetChannel()
	{
		return _jc.CallStatic<string> ("PlatformGetChannel", string.Empty);
	}

	public string GetMainServerUrl()
	{
		return _jc.CallStatic<string> ("getMainServerUrl", string.Empty);
	}

	public string GetPlatformOSType()
	{
		return _jc.CallStatic<string> ("getPlatformOS", string.Empty);
	}

    public void DoLoginWithChannel(string channel)
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnLogin", // 回调函数位置
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        // The returned string is ignored; this method only starts the request.
        _jc.CallStatic<string>("PlatformLoginWithChannel", sendDataJson);
    }

    public void SwitchAccountWithChannel(string channel)
    {
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnLogin",
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        _jc.CallStatic<string>("PlatfromSwitchAccountWithChannel", sendDataJson);
    }

    public void SwitchChannelAccountInGame(string channel)
    {
        // Calls the same native method as SwitchAccountWithChannel. Only the callback differs: it
        // names Main:OnChannelAccountChangeInGame instead of Main:OnLogin.
        P_SdkParamWithFunc sendData = new P_SdkParamWithFunc
        {
            callback = "Main:OnChannelAccountChangeInGame", // 回调函数位置
            otherParams = channel
        };
        string sendDataJson = JsonUtility.ToJson(sendData);
        _jc.CallStatic<string>("PlatfromSwitchAccountWithChannel", sendDataJson);
    }

    public void LogoutChannelAccount(string channel)
    {
        // Unlike the other channel calls, this passes the channel name as it is, without wrapping
        // it in JSON.
        _jc.CallStatic<string>("doChannelLogout", channel);
    }

    public void DoLogin()
	{
		P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:OnLogin", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		_jc.CallStatic<string> ("PlatformLogin", sendDataJson);
	}

	public void SwitchAccount()
	{
		P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:OnLogin", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		_jc.CallStatic<string> ("PlatformSwitchAccount", sendDataJson);
	}

	public void DoPay(P_PaymentSendData data)
	{
		// The payment data is serialized first and stored as a string. The outer JSON therefore
		// holds it as an escaped string value, not as a nested object, and the receiver has to
		// parse otherParams a second time.
		P_PayParams sendData = new P_PayParams {
			callback = "Main:OnPay", // 回调函数位置
			otherParams = JsonUtility.ToJson (data)
		};
		string sendDataJson = JsonUtility.ToJson (sendData);
		_jc.CallStatic<string>("PlatformPay", sendDataJson);
	}

	public string GetDeviceModel()
	{
		return _jc.CallStatic<string> ("getDeviceModel", string.Empty);
	}

	public string GetDevicePushId()
	{
		return _jc.CallStatic<string> ("getDevicePushId", string.Empty);
	}

	public string GetDeviceId()
	{
		return _jc.CallStatic<string> ("getDeviceId", string.Empty);
	}

	public string GetPackageName()
	{
		return _jc.CallStatic<string> ("getPackageName", string.Empty);
	}

	public string GetDeviceIdIMEI()
	{
		return _jc.CallStatic<string> ("getDeviceImei", string.Empty);
	}

	public string GetDeviceIdfa()
	{
		return _jc.CallStatic<string> ("getDeviceIdfa", string.Empty);
	}

	public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
	{
		string sendStr = JsonUtility.ToJson(new P_UpdateParams()
			{
				url = url,
				mode = mode,
				force = force
			});
		
		_jc.CallStatic<string>("doPackageUpdate", sendStr);
	}

	public void SubmitUinfo(P_DTData data)
	{
		// 和服务器状态同步
		string sendJsonData = JsonUtility.ToJson(data);
		_jc.CallStatic<string> ("PlatformSubmitUinfo", sendJsonData);
    }

	public void CreateUinfo(P_DTData data)
	{
		string sendJsonData = JsonUtility.ToJson (data);
		// 创建角色时用的
		_jc.CallStatic<string> ("PlatformCreateUinfo", sendJsonData);
	}

	public void CompleteGuide()
	{
		_jc.CallStatic<string> ("PlatformCompleteGuide", string.Empty);
	}

	public void GameInitSuccess()
	{
		// Unlike the iOS version, this sends a JSON snapshot of the device built by GetDeviceInfo.
		string deviceInfoJson = JsonUtility.ToJson (GetDeviceInfo ());
		_jc.CallStatic<string>("gameInitSuccess", deviceInfoJson);
	}

    /// <summary>
    /// Every value is stored as a string; numbers and enums are converted with ToString before
    /// serialization.
    /// </summary>
    class DeviceInfo
    {
        public string Device;       // 设备型号
        public string Gpu;          // 显卡mode warn: 部分机型返回null
        public string GLESVersion;  // GLES版本
        public string Cpu;          // cpu型号 warn: 部分机型返回null
        public string TotalMemory;  // 总内存(MB)
        public string OS;           // 操作系统
        public string Screen;       // 屏幕分辨率
        public string Channel;      // 渠道号
        public string Platform;     // 平台
    }

    /// <summary>
    /// Gathers hardware and display details from Unity's SystemInfo and Screen; for example, a 1080
    /// by 2340 screen gives Screen "1080x2340". Channel and platform name come from
    /// PlatformSdk.GetInstance(), so whichever IPlatform is currently active answers them, not
    /// necessarily this object.
    /// </summary>
    private static DeviceInfo GetDeviceInfo()
	{
		DeviceInfo data = new DeviceInfo ();
		data.Device = SystemInfo.deviceModel;
		data.Gpu = SystemInfo.graphicsDeviceName;
		data.GLESVersion = SystemInfo.graphicsDeviceType.ToString();
		data.Cpu = SystemInfo.processorType;
		data.TotalMemory = SystemInfo.systemMemorySize.ToString();
		data.OS = SystemInfo.operatingSystem;
		data.Screen = string.Format("{0}x{1}", Screen.width, Screen.height);
		data.Channel = PlatformSdk.GetInstance().GetChannel();
		data.Platform = PlatformSdk.GetInstance().getPlatformName();
		return data;
	}

	public string GetLanguage()
	{
		return _jc.CallStatic<string> ("getLanguage", string.Empty);
	}

    public void OpenCustomerService(P_ServiceParams data)
    {
		string sendJsonData = JsonUtility.ToJson(data);
		_jc.CallStatic<string> ("PlatformOpenKefu", sendJsonData);
    }

    public void PlatformLogEvent(string eventName, string extra)
    {
		P_PlatformLogEvent data = new P_PlatformLogEvent {
			eventName = eventName,
			extra = extra
		};
		string sendDataJson = JsonUtility.ToJson (data);
        _jc.CallStatic<string>("PlatformLogEvent", sendDataJson);
    }

    public void AFLogEvent(string eventName, string extra)
    {
		P_PlatformLogEvent data = new P_PlatformLogEvent {
			eventName = eventName,
			extra = extra
		};
		string sendDataJson = JsonUtility.ToJson (data);
        _jc.CallStatic<string>("afLogEvent", sendDataJson);
    }

    public string GetInitTime()
    {
        return _jc.CallStatic<string>("getInitTimeMillis", string.Empty);
    }

    public string GetAppCountry()
    {
        return _jc.CallStatic<string>("getAppCountry", string.Empty);
    }

    public bool IsNeedSdkExit()
    {
        // getGameConfig is a single native lookup keyed by name. These flags treat only the exact
        // string "1" as true, so "0", "true", an empty string or null all give false.
        var ret = _jc.CallStatic<string>("getGameConfig", "NeedSdkExit");
        return ret == "1";
    }

    public void DoSdkExit()
    {
		P_SdkParamWithFunc sendData = new P_SdkParamWithFunc {
			callback = "Main:DoExitGame", // 回调函数位置
			otherParams = string.Empty
		};
		string sendDataJson = JsonUtility.ToJson (sendData);

        _jc.CallStatic<string>("PlatformDoSdkExit", sendDataJson);
    }

    public string GetClipBoardString()
    {
        return _jc.CallStatic<string>("getClipBoardString", string.Empty);
    }

    public string GetLogoType()
    {
        // Returns the raw config string without any conversion.
        return _jc.CallStatic<string>("getGameConfig", "LogoType");
    }
	
	public P_SDKConfig GetSDKConfig()
	{
		var retStr = _jc.CallStatic<string>("getSDKConfig", string.Empty);
		// Parsed with LitJson rather than JsonUtility. The JSON keys must match the P_SDKConfig
		// field names DefaultLang and LangMode.
		return JsonMapper.ToObject<P_SDKConfig>(retStr);
	}

    public void OnGameLogout()
    {
        _jc.CallStatic<string>("onGameLogout", string.Empty);
    }

    public bool IsCoverRelogin()
    {
        var ret = _jc.CallStatic<string>("getGameConfig", "CoverRelogin");
        return ret == "1";
    }

    public bool IsOversea()
    {
        var ret = _jc.CallStatic<string>("getGameConfig", "Oversea");
        return ret == "1";
    }
}
