/*
 * Plain data classes that carry values between the game and the native platform layer. The
 * platform classes fill them and serialize them with Unity's JsonUtility, or with LitJson for
 * P_SDKConfig, so each public field name becomes a JSON key that the native side reads. Renaming
 * or retyping a field therefore changes the message format.
 */
using UnityEngine;

/// <summary>
/// Request envelope for asynchronous native calls: callback holds a string of the form Main:Method,
/// and otherParams holds either a plain value or an already-serialized JSON string.
/// </summary>
public class P_SdkParamWithFunc{
    /// <summary>
    /// 回调函数
    /// </summary>
    public string callback;
    /// <summary>
    /// 参数
    /// </summary>
    public string otherParams;
}

/// <summary>
/// Same two fields as P_SdkParamWithFunc; DoPay fills otherParams with the JSON of a
/// P_PaymentSendData.
/// </summary>
public class P_PayParams {
	/// <summary>
	/// 回调函数
	/// </summary>
	public string callback;
	/// <summary>
	/// 参数
	/// </summary>
	public string otherParams;
}

public class P_PlatformLogEvent {
	public string eventName = string.Empty;
	public string extra = string.Empty;
}
/// <summary>
/// Holds the order fields plus the same role and login fields as P_DTData. It is serialized to a
/// string and nested inside P_PayParams.otherParams.
/// </summary>
public class P_PaymentSendData {
    public string order_id;
    public string product_id;
    public string product_name;
    public float order_money;
    public int product_count;
    public int role_id;
    public string role_name;
    public int role_level;
    public int role_gold;
    public int role_vip;
    public string role_create_ts;
    public string server_id;
    public string server_name;
    public long server_time;
    public string login_id;
    public string login_serssion;
    public string login_account;
}

public class P_DTData
{
    public int role_id;
    public string role_name;
    public int role_level;
    public int role_gold;
    public int role_vip;
    public string role_create_ts;
    public string server_id;
    public string server_name;
    public long server_time;
    public string login_id;
	public string login_serssion;
	public string login_account;
}

/// <summary>
/// Login result handed to SDKCallback.OnLogin as JSON. The local platform always sets code to 1 and
/// puts the stored password in login_session.
/// </summary>
public class P_LoginData {
	public int code;
    public string login_id;
    public string login_session;
    public string login_channel;
    public string msg;
}

public class P_UpdateParams
{
    public string url;
    public int mode = 0;
    public int force = 0;
}

public class P_ServiceParams {
    public string sid;
    public string uid;
    public string uname;
    public string uversion;
    public string ulv;
    public string ustate;
    public string uvip;
    public string upayfee;
    public string uphoto;
    public string uos;
    public string sname;
    public string glang;
    public string account;
}

public class P_SDKConfig {
	public string DefaultLang;
	public int LangMode;
	/// <summary>
	/// Values for LangMode: 1 means a single language and 0 means multiple languages.
	/// </summary>
	public static class EnumLangMode { public const int SingleLanguage = 1; public const int MultiLanguage = 0; }
}
