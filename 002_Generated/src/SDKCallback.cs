/*
 * Handles JSON result strings, each parsed with LitJson: a code of 1 updates the static User login
 * fields and raises the matching static Action hook, and any other code shows the translated msg
 * through Alert.Ok. The hooks are static, so every instance shares them and they stay set until
 * cleared or reassigned.
 */
using System;
using UnityEngine;
using LitJson;
public class SDKCallback : MonoBehaviour  {

    public void OnLogin(string result)
    {
        P_LoginData data = JsonMapper.ToObject<P_LoginData>(result);
        if (data.code == 1)
        {
            // The hook runs before the User fields below are set, so a handler that reads
            // User.login_id still sees the previous value.
            if(OnLoginCallback != null)
            {
                OnLoginCallback(data);
            }

            User.login_id = data.login_id;
            User.login_session = data.login_session;
            User.login_channel = data.login_channel;
        }
        else 
        {
            Alert.Ok(Lang.TranslateJsonString(data.msg));

        }
    }

    public void OnRelogin(string result)
    {
        P_LoginData data = JsonMapper.ToObject<P_LoginData>(result);
        if (data.code == 1)
        {
            // Only id and session are cleared; login_channel keeps its value when the hook fires.
            User.login_id = null;
            User.login_session = null;
            User.AutoLogin = true;
            User.AutoEntryGame = false;
            User.ReloginServer = null;

            if (OnSdkAccountChange != null)
            {
                OnSdkAccountChange();   
            }
        }
        else
        {
            Alert.Ok(Lang.TranslateJsonString(data.msg));
        }
    }

    public void OnAccountChangeInGame(string result)
    {

        P_LoginData data = JsonMapper.ToObject<P_LoginData>(result);
        if (data.code == 1)
        {
            User.login_id = data.login_id;
            User.login_session = data.login_session;
            User.login_channel = data.login_channel;

            User.AutoLogin = false;
            User.AutoEntryGame = true;
            User.ReloginServer = null;
            if (OnSdkAccountChange != null)
            {
                OnSdkAccountChange();
            }
        }
        else 
        {
            Alert.Ok(Lang.TranslateJsonString(data.msg));
        }
    }

    public void OnChannelAccountChangeInGame(string result)
    {
        P_LoginData data = JsonMapper.ToObject<P_LoginData>(result);
        if (data.code == 1)
        {
            // Credentials go to the _temp fields, so the active login stays untouched.
            User.login_id_temp = data.login_id;
            User.login_session_temp = data.login_session;
            User.login_channel_temp = data.login_channel;
            if (OnChannelAccountChange != null)
            {
                OnChannelAccountChange();
            }
            // One-shot: the hook is cleared after success and on failure alike, so callers must
            // set it again before each switch.
            OnChannelAccountChange = null;
        }
        else 
        {
            OnChannelAccountChange = null;
            Alert.Ok(Lang.TranslateJsonString(data.msg));
        }
    }

    public void DoClearLoginInfo(string result)
    {
        User.login_id = null;
        User.login_session = null;
        User.login_channel = null;
    }

    public static System.Action OnChannelAccountChange;
    public static System.Action OnSdkAccountChange;
    public static System.Action OnExitGame;
    public static System.Action<P_LoginData> OnLoginCallback;
    public void OnPay(string result)
    {
        P_ReceiveCodeData receiveCodeData = JsonMapper.ToObject<P_ReceiveCodeData>(result);
        // Code and msg are broadcast as received, whatever the code.
        MainEventCenter.Instance.ClientRechargeCallback.Broadcast(receiveCodeData.code, receiveCodeData.msg);
    }

    void DoExitGame(string result)
    {
        if (OnExitGame != null)
        {
            OnExitGame();   
        }
    }

    public static void Clear()
    {
        // OnChannelAccountChange and OnLoginCallback are not reset here.
        OnExitGame = null;
        OnSdkAccountChange = null;
    }

    /// <summary>
    /// Holds only the two fields that OnPay reads from the result JSON.
    /// </summary>
    sealed class P_ReceiveCodeData
    {
        public int code;
        public string msg;
    }
}
