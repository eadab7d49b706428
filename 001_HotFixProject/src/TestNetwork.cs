/*
 * Runs a test login over a socket. Test initialises the RPC layer and connects to a host and port
 * taken from environment variables, with local defaults. When the connection succeeds, a login
 * frame is built and sent, and the reply handler closes the loading alert, refreshes time and
 * requests the player info. TestHttp fetches the server list and shows the result or the error.
 */
using System;
using System.Text;
using JDLib;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class TestNetwork
{

    /// <summary>
    /// Created in OnConnected and closed in OnLogin, so OnLogin depends on OnConnected having run
    /// first.
    /// </summary>
    static _AlertLoading _loading;

    public static void Test()
    {
        Init();
        TestSocket();
    }

    static void Init()
    {
        BaseRpc.Init();
    }

    static void TestSocket()
    {
        string address = Environment.GetEnvironmentVariable("P16_TEST_SERVER_HOST") ?? "127.0.0.1";
        int port = int.Parse(Environment.GetEnvironmentVariable("P16_TEST_SERVER_PORT") ?? "8002");
        _JDSocketManager.Instance.DefaultSocket.Connect(address, port, OnConnected, OnConnectFailed);
    }

    static void OnConnectFailed(string error)
    {

    }

    static void OnConnected()
    {
        string version = VersionManager.GetVersion();
        string[] v = version.Split('.');
        // The version string needs at least three numeric parts. For example, "1.2.3" gives
        // 1*1000000 + 2*1000 + 3 = 1002003.
        int refrenceVersion = int.Parse(v[0]) * 1000 * 1000 + int.Parse(v[1]) * 1000 + int.Parse(v[2]);
        #region 获取登录参数
        string LangAndArea = LangManager.GetLangAndArea();
        IPlatform platform = PlatformSdk.GetInstance();
        string os = "0";
        string device = platform.GetDeviceId();
        string idfa = platform.GetDeviceIdfa();
        string app = platform.GetPackageName();
        string bid = "1000001";
        string platformUid = platform.getPlatformName();
        string subpid = platform.GetChannel();
        // Serialized as a positional JSON array, so the order of these entries is the login
        // format.
        string[] s = { platformUid, "11", "22", subpid, refrenceVersion + "", LangAndArea, os, device, bid, idfa, app };
        #endregion
        string json = JsonMapper.ToJson(s);
        _loading = Alert.Loading(Lang.Get("正在登录..."));

        int opcode = 10;
        JDSocket socket = _JDSocketManager.Instance.GetSocket(0);
        ByteArray sendBuf = socket.SendBuf;
        sendBuf.Clear();

        byte[] bytes = Encoding.UTF8.GetBytes(json);
        // The value is 10 plus the payload size, for example 110 for a 100-byte JSON string. It
        // counts the seq and opcode ints and the string written by WriteStringUShort, but not this
        // length int itself.
        int length = 4 + 2 + 4 + bytes.Length;
        sendBuf.WriteInt(length);
        sendBuf.WriteInt(-1);//seq
        sendBuf.WriteInt(opcode);
        sendBuf.WriteStringUShort(bytes);
        socket.IgnoreRecvErrorOnce();
        // Set before sending: the reply is handled on the receiving thread and may come back at once.
        MessageHandler.OnLogin = OnLogin;
        socket.Send(sendBuf);
    }

    static void OnLogin(JDSocket socket, NetMessage message)
    {
        // 发包使用: socket
        // 收包结果: message

        socket.RunInMainThread(() =>
        {
            // The callback runs on the main thread, so it can close the Unity loading alert.
            _loading.Close();

            TimeManager.Instance.Refresh(null);

            // 获取角色信息
            Rpc.Send<P_PlayerInfo>("getPlayerInfo", null, (P_PlayerInfo playerInfo) =>
            {
                Alert.Ok("123");
            });
        });
    }

    static void TestHttp()
    {
        string url = Config.GetServerListUrl();
        _JDHttp.Instance.Send("加载xx", url, (data, error) =>
        {
            if (error != null)
            {
                Alert.Ok("http error: " + error);
            }
            else
            {
                Alert.Ok("http: " + data);
            }
        });
    }
}
