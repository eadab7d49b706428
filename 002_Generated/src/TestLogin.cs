/*
 * Builds a login request from version, language and platform details, serializes it as a JSON
 * array for DoLogin, and handles the JSON reply in OnLogin. Login stores the caller's callback,
 * and OnLogin calls it only after a successful reply has set the user id and key.
 */
using System;
using LitJson;

public class TestLogin
{
    private _AlertLoading _loading;
    private Action _callback;
    public TestLogin(JDSocket socket)
    {
    }


    private void DoLogin(string jsonString, Action<string> callback)
    {
    }

    public void Login(string account, string passwrod, Action callback)
    {
        _callback = callback;

        var version = VersionManager.GetVersion();
        string[] version_array = version.Split('.');
        int clientVersion = int.Parse(version_array[0]) * 1000000 + int.Parse(version_array[1]) * 1000 + int.Parse(version_array[2]);
        var lang = LangManager.GetLangAndArea();
        IPlatform platform = PlatformSdk.GetInstance();
        string referrer = "0";
        string deviceId = platform.GetDeviceId();
        string idfa = platform.GetDeviceIdfa();
        string packageInfo = platform.GetPackageName();
        string deviceInfo = "1000001";
        string mobileType = platform.getPlatformName();
        string channel = platform.GetChannel();
        string[] args_array = new string[11] { mobileType, account, passwrod, channel, clientVersion + string.Empty, lang, referrer, deviceId, deviceInfo, idfa, packageInfo };
        var argsJson = JsonMapper.ToJson(args_array);

        DoLogin(argsJson, OnLogin);
    }
    private void OnLogin(string jsonString)
    {
        try
        {
            if (_loading != null)
                _loading.Close();
            JsonData json = JsonMapper.ToObject(jsonString);
            // The reply is an array. Element 0 is a status, where 1 means success, and element 1
            // holds the user data, with the uid at index 1 and the key at index 2.
            int state = (int)json[0];
            if (state != 1)
            {
                OnLoginFailed(jsonString, null);
                Alert.Ok(jsonString);
                return;
            }
            JsonData data = json[1];
            User.Uid = (int)data[1];
            User.Uidkey = (string)data[2];
            BuglySDK.SetUid(User.Uid.ToString());
            _callback();
        }
        catch (Exception ex)
        {
            Alert.Ok("failed to login: " + ex.Message);
        }
    }
    private void OnLoginFailed(string msg, Request req)
    {
        Alert.Ok("failed to login: " + msg);
    }
}
