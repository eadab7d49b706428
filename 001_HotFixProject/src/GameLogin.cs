/*
 * Login runs as a chain of callbacks: Start hooks the SDK callbacks and loads the scene; an SDK
 * login or a kept login id leads to GetServerList, which picks a server and may enter at once;
 * EnterGame connects the default socket and SendLogin sends the frame. The reply is handled on the
 * main thread, where success hands over through OnLogined to Game. _entering blocks a second
 * attempt while one is pending, and _loading holds the connect spinner that CloseLoading closes.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The login screen ("Login" scene): SDK login (local platform: saved name/password or the account
/// form), server list, server choice, then socket connect and the login frame (opcode 10, seq -1,
/// 11 strings). A good reply sets User.Uid/Uidkey and hands over to the Loading scene.
/// UI under the scene root: UI/BtnStart (enter game), UI/BtnServer (current server, opens the server
/// list), UI/BtnAccount (switch account).
/// </summary>
public class GameLogin
{
    public const int OPCODE_LOGIN = 10;

    private Transform _root;
    private SelectedServerItem _serverItem;
    private P_ServerList _serverList;
    private bool _entering;
    private _AlertLoading _loading;

    public void Start()
    {
        SDKCallback.OnLoginCallback = OnSdkLogin;
        // An account change in the SDK ends the session through Game.Logout, which is deferred
        // until loading ends if the game is still loading and then restarts login with a fresh
        // GameLogin.
        SDKCallback.OnSdkAccountChange = () => Game.Instance.Logout();
        _Scheduler.Instance.StartCoroutine(LoadLoginScene());
    }

    private IEnumerator LoadLoginScene()
    {
        Scene scene = SceneManager.GetSceneByName("Login");
        // Loads the scene only when it is not already loaded; its asset bundle must finish loading
        // before LoadSceneAsync can find the scene.
        if (!scene.IsValid() || !scene.isLoaded)
        {
            bool bundleReady = false;
            AssetBundleLoader.LoadSceneAssetBundleAsyn("Login", () => bundleReady = true);
            while (!bundleReady)
            {
                yield return null;
            }
            AsyncOperation op = SceneManager.LoadSceneAsync("Login", LoadSceneMode.Additive);
            // A null operation ends the wait instead of looping forever.
            while (op != null && !op.isDone)
            {
                yield return null;
            }
            scene = SceneManager.GetSceneByName("Login");
        }
        GameObject[] roots = scene.GetRootGameObjects();
        // Prefers the root named Login, then the first root, and makes an empty one when the scene
        // has no roots, so _root is never null.
        GameObject root = Array.Find(roots, go => go.name == "Login") ?? (roots.Length > 0 ? roots[0] : new GameObject("Login"));
        root.SetActive(true);
        _root = root.transform;
        Transform loginUI = _root.Find("UI");
        if (loginUI != null)
        {
            // hidden by the previous login
            loginUI.gameObject.SetActive(true);
        }
        if (_LoginBg.Instance == null)
        {
            var bg = new GameObject("LoginBg");
            bg.transform.SetParent(_root, false);
            bg.AddComponent<_LoginBg>();
            bg.AddComponent<_LoginLogo>();
        }
        _LoginBg.Instance.SetVisible(true);
        InitUI();

        // A stored login id skips the SDK login and goes straight to the server list.
        if (!string.IsNullOrEmpty(User.login_id))
        {
            // relogin after a logout: the SDK session is still good
            GetServerList();
        }
        else
        {
            PlatformSdk.GetInstance().DoLogin();
        }
    }

    private void InitUI()
    {
        // Falls back to the root when there is no UI child; each button is optional and is wired
        // only when found.
        Transform ui = _root.Find("UI") ?? _root;
        Button btnStart = ui.FindButton("BtnStart");
        if (btnStart != null)
        {
            btnStart.onClick.SetListener(EnterGame);
        }
        Button btnServer = ui.FindButton("BtnServer");
        if (btnServer != null)
        {
            _serverItem = new SelectedServerItem();
            _serverItem.OnCreate(btnServer.gameObject);
            _serverItem.Refresh(User.Server);
            btnServer.onClick.SetListener(ShowServerList);
        }
        Button btnAccount = ui.FindButton("BtnAccount");
        if (btnAccount != null)
        {
            btnAccount.onClick.SetListener(() => PlatformSdk.GetInstance().SwitchAccount());
        }
    }

    // SDKCallback.OnLogin: runs before User.login_* are stored
    private void OnSdkLogin(P_LoginData data)
    {
        User.login_id = data.login_id;
        User.login_session = data.login_session;
        User.login_channel = data.login_channel;
        User.login_account = data.login_id;
        ServerList.SetDirty();
        GetServerList();
    }

    private void GetServerList()
    {
        ServerList.Get(list =>
        {
            _serverList = list;
            User.Server = ChooseServer(list);
            if (_serverItem != null)
            {
                _serverItem.Refresh(User.Server);
            }
            ShowNews(list);
            if (User.AutoEntryGame || User.AutoLogin)
            {
                // Both auto flags are cleared before EnterGame, so an automatic entry happens once
                // per list fetch.
                User.AutoEntryGame = false;
                User.AutoLogin = false;
                EnterGame();
            }
        });
    }

    // the server's daily notice, unless the player ticked "don't show again today" (a forced one shows anyway)
    private static void ShowNews(P_ServerList list)
    {
        if (list == null || list.news == null)
        {
            return;
        }
        // Shows only the first notice with text that passes the check; the rest of the list is not
        // shown.
        foreach (News news in list.news)
        {
            if (news != null && !string.IsNullOrEmpty(news.news) && (news.is_force == 1 || !_D_Notice.DontShowToday()))
            {
                DialogManager.Show<_D_Notice>().OnShow(news);
                return;
            }
        }
    }

    private static ServerInfo ChooseServer(P_ServerList list)
    {
        if (list == null || list.serverlist == null || list.serverlist.Length == 0)
        {
            return null;
        }
        // Priority is the relogin server, then the current server, then the list's login_sid; if
        // none matches, the first listed server is used, e.g. wanted "3" with indexes "1" and "2"
        // gives server "1".
        string wanted = User.ReloginServer != null ? User.ReloginServer.index
            : User.Server != null ? User.Server.index : list.login_sid.ToString();
        foreach (ServerInfo s in list.serverlist)
        {
            if (s.index == wanted)
            {
                return s;
            }
        }
        return list.serverlist[0];
    }

    private void ShowServerList()
    {
        DialogManager.Show<_D_ServerList>().OnShow(User.Server, server =>
        {
            User.Server = server;
            if (_serverItem != null)
            {
                _serverItem.Refresh(server);
            }
            DialogManager.CloseDialog<_D_ServerList>();
        });
    }

    public void EnterGame()
    {
        if (_entering)
        {
            return;
        }
        if (string.IsNullOrEmpty(User.login_id))
        {
            PlatformSdk.GetInstance().DoLogin();
            return;
        }
        ServerInfo server = User.Server;
        if (server == null || string.IsNullOrEmpty(server.address))
        {
            Alert.Ok(Lang.Get("请选择服务器"));
            return;
        }
        string host = server.address;
        int port = 8002;
        int colon = host.LastIndexOf(':');
        if (colon > 0)
        {
            int.TryParse(host.Substring(colon + 1), out port);
            host = host.Substring(0, colon);
        }
        // Set only after every check passes; the connect-failure callback and the login reply
        // clear it again.
        _entering = true;
        _loading = Alert.Loading(Lang.Get("正在连接服务器..."));
        JDSocket socket = _JDSocketManager.Instance.DefaultSocket;
        socket.Connect(host, port, () => SendLogin(socket), error =>
        {
            _entering = false;
            CloseLoading();
            Alert.Ok(Lang.Get("连接服务器失败: ") + error);
        });
    }

    private void SendLogin(JDSocket socket)
    {
        IPlatform platform = PlatformSdk.GetInstance();
        string[] v = VersionManager.GetVersion().Split('.');
        // Packs the first three version parts into one number, e.g. "1.2.3" gives 1002003; the
        // version needs at least three numeric parts.
        int clientVersion = int.Parse(v[0]) * 1000000 + int.Parse(v[1]) * 1000 + int.Parse(v[2]);
        // The session is sent as an empty string when none is stored; the other values come
        // straight from the platform and login state.
        string[] args =
        {
            platform.getPlatformName(), User.login_id, User.login_session ?? string.Empty, platform.GetChannel(),
            clientVersion.ToString(), LangManager.GetLangAndArea(), "0", platform.GetDeviceId(), "1000001",
            platform.GetDeviceIdfa(), platform.GetPackageName()
        };
        MessageHandler.OnLogin = OnLoginReply;
        socket.SendFrame(-1, OPCODE_LOGIN, JsonMapper.ToJson(args));
    }

    // socket thread
    private void OnLoginReply(JDSocket socket, NetMessage message)
    {
        // UI and User state are touched only on the main thread, so all handling of the reply is
        // queued there.
        socket.RunInMainThread(() =>
        {
            _entering = false;
            CloseLoading();
            JsonData json;
            try
            {
                json = JsonMapper.ToObject(message.JsonString);
            }
            catch (Exception e)
            {
                Alert.Ok("failed to login: " + e.Message);
                return;
            }
            // For a maintenance reply the first element is the stopped error code and the third is
            // the end time, read as long or int depending on how it was parsed.
            if (json.IsArray && json.Count > 2 && (int)json[0] == NetworkError.ERR_SERVER_STOPPED)
            {
                // maintenance: countdown to the given end time and the server's announcement
                DialogManager.Show<_D_ServerNotice>().OnShow(json[2].IsLong ? (long)json[2] : (int)json[2]);
                return;
            }
            // Success needs an array whose first element is 1; anything else shows translated
            // error text, taken through BaseRpc.GetData when the array carries a second element,
            // otherwise the raw reply.
            if (!json.IsArray || json.Count < 2 || (int)json[0] != 1)
            {
                string text = json.IsArray && json.Count > 1 && json[1] != null ? BaseRpc.GetData(message.JsonString) : message.JsonString;
                Alert.Ok(Lang.TranslateJsonString(text));
                return;
            }
            JsonData data = json[1];
            User.Uid = (int)data[1];
            User.Uidkey = (string)data[2];
            // The optional fourth field marks a new account, as either a JSON boolean or the value
            // 1; an absent or null field means false.
            User.IsNewAccount = data.Count > 3 && data[3] != null && (data[3].IsBoolean ? (bool)data[3] : data[3].ToString() == "1");
            BuglySDK.SetUid(User.Uid.ToString());
            OnLogined();
        });
    }

    private void OnLogined()
    {
        // Hides the login UI; LoadLoginScene shows it again on the next login.
        if (_root != null)
        {
            Transform ui = _root.Find("UI");
            if (ui != null)
            {
                ui.gameObject.SetActive(false);
            }
        }
        Game.Instance.OnLogined();
    }

    private void CloseLoading()
    {
        if (_loading != null)
        {
            _loading.Close();
            _loading = null;
        }
    }
}
