/*
 * Each implementing class must supply every member; only DoPackageUpdate has an optional argument,
 * a callback defaulting to null, and the System import serves just that Action type.
 */
using System;

/// <summary>
/// The native platform SDK (login, pay, device info, server url), implemented by
/// PlatformLocal, PlatformAndroid and PlatformIos.
/// </summary>
public interface IPlatform
{
    P_SDKConfig GetSDKConfig();
    bool IsCoverRelogin();
    bool IsNeedSdkExit();
    bool IsOversea();
    string GetAppCountry();
    string GetChannel();
    string GetClipBoardString();
    string GetDeviceId();
    string GetDeviceIdIMEI();
    string GetDeviceIdfa();
    string GetDeviceModel();
    string GetDevicePushId();
    string GetInitTime();
    string GetLanguage();
    string GetLogoType();
    string GetMainServerUrl();
    string GetPackageName();
    string GetPlatformOSType();
    string getPlatformName();
    /// <summary>
    /// AFLogEvent and PlatformLogEvent share one signature, an event name plus an extra string, so
    /// a caller can pass the same event to either.
    /// </summary>
    void AFLogEvent(string eventName, string extra);
    void CompleteGuide();
    void CopyAssetBundleZip(string path);
    void CreateUinfo(P_DTData data);
    void DoLogin();
    void DoLoginWithChannel(string channel);
    /// <summary>
    /// A caller may leave out callback, and the implementation then receives null and has to allow
    /// for it.
    /// </summary>
    void DoPackageUpdate(string url, int mode, int force, Action callback = null);
    void DoPay(P_PaymentSendData data);
    void DoSdkExit();
    void GameInitSuccess();
    void LogoutChannelAccount(string channel);
    void OnGameLogout();
    void OpenCustomerService(P_ServiceParams data);
    void PlatformLogEvent(string eventName, string extra);
    void SubmitUinfo(P_DTData data);
    void SwitchAccount();
    void SwitchAccountWithChannel(string channel);
    void SwitchChannelAccountInGame(string channel);
}
