using System;
using UnityEngine;

/// <summary>
/// The hot-fix entry: the launcher creates it by name, calls Awake once, then Update and
/// CoroutineUpdate every frame and OnApplicationFocus on focus changes. It wires the network to the
/// game's events, loads the config tables, starts the login screen and ticks the game's own runners.
/// </summary>
public class Game
{
    public static Game Instance { get; private set; }

    private _GameSceneManager _sceneManager;
    private bool _logoutBuffered;

    public Game()
    {
        Instance = this;
    }

    public AudioManager AudioManager
    {
        get { return AudioManager.Instace; }
    }

    public GameState CurrentGameState
    {
        get { return __Game__.Instance != null ? __Game__.Instance.CurrentGameState : _state; }
        set
        {
            _state = value;
            if (__Game__.Instance != null)
            {
                __Game__.Instance.CurrentGameState = value;
            }
        }
    }

    private GameState _state;

    public void Awake()
    {
        Instance = this;
        Cfg.InitAsync();
        // an exception anywhere shows the error alert with version, uid and server; its button quits
        JDDefaultExceptionHandle.Init(Application.Quit, PlatformSdk.GetInstance(),
            () => User.Server != null ? User.Server.ToString() : "null", VersionManager.GetVersion, () => User.Uid.ToString());
        WireNetwork();
        StartLogin();
    }

    private static void WireNetwork()
    {
        BaseRpc.Init();
        MessageHandler.OnPush = (opcode, json) => EventCenter.Instance.Push.Broadcast(opcode, json);
        MessageHandler.OnChat = ChatSystem.OnChat;
        // kicked (account conflict): back to the login screen
        MessageHandler.OnErrorPush = () => Instance.Logout();
        SDKCallback.OnExitGame = Application.Quit;
    }

    private void StartLogin()
    {
        CurrentGameState = GameState.Login;
        _sceneManager = new _GameSceneManager();
        new GameLogin().Start();
    }

    /// <summary>
    /// GameLogin: the server accepted the login; load the game.
    /// </summary>
    public void OnLogined()
    {
        CurrentGameState = GameState.Loading_SystemUI;
        _sceneManager.StartLoading();
    }

    public void Update()
    {
        JDBehaviourManager.Instance.Update();
        if (_sceneManager != null)
        {
            _sceneManager.Update();
        }
        if (User.Uid != 0)
        {
            Uinfo.Instance.Update();
        }
        MainContext.Instance.Update();
    }

    public void CoroutineUpdate()
    {
        JDCoroutine.Instance.Update();
        EventCenter.Instance.CoroutineUpdate();
        MainContext.Instance.CoroutineUpdate();
    }

    public void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus && CurrentGameState == GameState.Running)
        {
            // back in the game: the server time may have moved on
            TimeManager.Instance.Refresh(null);
        }
    }

    /// <summary>
    /// Ends the session and goes back to the login screen; User.AutoEntryGame / ReloginServer make
    /// it enter again at once. While the game is still loading the logout waits for the end of
    /// loading (CheckLogoutBuffer).
    /// </summary>
    public void Logout()
    {
        GameState state = CurrentGameState;
        if (state == GameState.Loading_SystemUI)
        {
            _logoutBuffered = true;
            return;
        }
        DoLogout();
    }

    /// <summary>
    /// From the lobby: log the account out and show the login again (switchAccount: pick another
    /// account).
    /// </summary>
    public void ReLogin(bool switchAccount)
    {
        if (switchAccount)
        {
            User.login_id = null;
            User.login_session = null;
            PlayerPrefs.DeleteKey("loginPasswords");
        }
        User.AutoEntryGame = false;
        DoLogout();
    }

    /// <summary>
    /// End of loading: runs a logout that was asked for meanwhile; true when it did.
    /// </summary>
    public bool CheckLogoutBuffer()
    {
        if (!_logoutBuffered)
        {
            return false;
        }
        _logoutBuffered = false;
        DoLogout();
        return true;
    }

    private static Action<long> DropGameListeners(Action<long> listeners)
    {
        Action<long> kept = null;
        if (listeners != null)
        {
            foreach (Action<long> d in listeners.GetInvocationList())
            {
                if (d.Method.DeclaringType.Assembly != typeof(Game).Assembly)
                {
                    kept += d;
                }
            }
        }
        return kept;
    }

    private void DoLogout()
    {
        _logoutBuffered = false;
        EventCenter.Instance.Logout.Broadcast();
        MainEventCenter.Instance.Logout.Broadcast();
        PlatformSdk.GetInstance().OnGameLogout();

        BaseRpc.ClearRequests();
        _JDSocketManager.Instance.ClearAllSockets();
        DialogManager.Destroy();
        if (_sceneManager != null)
        {
            _sceneManager.Destroy();
        }
        JDCoroutine.Instance.StopAll();
        if (TimeManager.Instance != null)
        {
            // the launcher's clock outlives the session; the game's listeners on it go with the session
            TimeManager.Instance.TimePassSecond = DropGameListeners(TimeManager.Instance.TimePassSecond);
            TimeManager.Instance.TimePass = DropGameListeners(TimeManager.Instance.TimePass);
        }
        JDBehaviourManager.Instance.Clear();
        Alert.DestroyAllAlerts();
        Uinfo.Destroy();
        MainContext.Destroy();
        EventCenter.Destroy();
        User.Uid = 0;
        User.Uidkey = null;

        WireNetwork();
        StartLogin();
    }
}
