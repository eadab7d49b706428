using System.IO;
using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// Bootstrap component. It configures the engine, adds managers, runs asset extraction on first
/// launch and then a version check, and finally loads a Game entry object through CodeLoader. After
/// StartGame caches the entry object's Update, CoroutineUpdate and OnApplicationFocus handles,
/// Unity's Update, a per-frame coroutine and the focus event forward to them. The static
/// _firstEntryGame flag outlives this object, so a later instance skips the asset check and treats
/// any found update as needing a restart.
/// </summary>
public class __Game__ : MonoBehaviour
{
    enum AppMode
    {
        None,
        ReflectionHotFix,
        ILRuntimeHotFix
    }

    public static __Game__ Instance { get; private set; }
    public static bool Release = false;

    [SerializeField, Tooltip("是否在Play时自动拷贝Library/ScriptAssemblies/Assembly-CSharp.dll到热更目录")]
    private bool _autoCopyDll = true;
    [SerializeField, Tooltip("是否走dll中TestClass的入口: TestILR.Awake()")]
    private bool _isTest = false;
    [SerializeField, Tooltip("是否走热更dll")]
    private AppMode _appmode;
    [SerializeField, Tooltip("fps显示")]
    private GameObject _fpsCounter;
    [SerializeField, Tooltip("资源解压模块")]
    private GameObject _assetManager;

    /// <summary>
    /// The entry object and its cached method handles stay null until StartGame, so the forwarders
    /// do nothing before then.
    /// </summary>
    private object _game;
    private object _methodUpdate;
    private object _methodCoroutine;
    private object _methodAppFocus;
    public GameState CurrentGameState { get; set; }

    static bool _firstEntryGame = true;


    void OnDestroy()
    {
        Instance = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Skipped until StartGame creates the entry object. Asset bundle loading is pumped every
        // frame regardless.
        if (_game != null)
            CodeLoader.Instance().InvokeCached(_game, _methodUpdate, null);
        AssetBundleLoader.Update();
    }

    /// <summary>
    /// Started in Awake and never stops. Once the entry object exists, it calls that object's
    /// CoroutineUpdate each frame.
    /// </summary>
    System.Collections.IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            if (_game != null)
                CodeLoader.Instance().InvokeCached(_game, _methodCoroutine, null);
            yield return null;
        }
    }

    // 显示fps
    void InitFpsShow()
    {
        var fpsCounter = GameObject.Instantiate<GameObject>(_fpsCounter);
        fpsCounter.transform.SetParent(transform, false);
    }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        InitEngineConfig();
        InitLang();
        StartCoroutine(DelayStart());
        StartCoroutine(CoroutineUpdate());
        // Game-init success is reported to the platform only while the static flag is still true.
        if (_firstEntryGame)
        {
            PlatformSdk.GetInstance().GameInitSuccess();
        }
    }

    IEnumerator DelayStart()
    {
        // Each step waits one frame: managers first, then the fps counter, then the asset or
        // update check.
        yield return null;
        InitManagers();
        yield return null;
        InitFpsShow();
        yield return null;
        if (_firstEntryGame)
        {
            CheckAssets();
        }
        else
        {
            CheckUpdate();
        }
    }

    void CheckAssets()
    {
        var go = GameObject.Instantiate(_assetManager);
        var assetsManager = go.GetComponentInChildren<_AssetsManager>();
        // CheckUpdate runs only when the asset manager invokes this callback.
        assetsManager.SetCallback(CheckUpdate);
    }

    void ClearWritableDir()
    {
        var dbFile = string.Format("{0}/{1}", FileStrategy.WritableDir, Config.DatabaseName);
        if (File.Exists(dbFile)) File.Delete(dbFile);

        var dllFile = string.Format("{0}/{1}.dll", FileStrategy.WritableDir, FileStrategy.HotFixDll);
        if (File.Exists(dllFile)) File.Delete(dllFile);
    }

    void CheckUpdate()
    {
        // An empty error means success. isForce decides whether a failed check still lets the
        // player continue.
        VersionManager.Check((error, isForce, updateType) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                // 进入游戏前已经检测更新了,现在到进入游戏时是需要重启,这里不需要提示
                if (!_firstEntryGame && updateType != UpdateType.None)
                {
                    var alert = Alert.Ok(Lang.Get("游戏更新成功,需要重新启动游戏以使更新生效!"));
                    alert.SetButtonText(Lang.Get("退出游戏"));
                    alert.SetCallback(Application.Quit);
                }
                else
                {
                    StartGame();
                }
            }
            else
            {
                // A forced failure offers only quitting. Otherwise the player can quit or skip the
                // update and start anyway.
                var tips = string.Format(Lang.Get("很抱歉，游戏更新失败，请重试或联系客服.\n[{0}]"), error);
                if (isForce)
                {
                    var alert = Alert.Ok(tips);
                    alert.SetButtonText(Lang.Get("退出游戏")).SetCallback(Application.Quit);
                }
                else
                {
                    var alert = Alert.YesNo(tips);
                    alert.SetNoButonText(Lang.Get("退出游戏")).SetNoCallback(Application.Quit);
                    alert.SetYesButonText(Lang.Get("暂不更新")).SetYesCallback(() =>
                    {
                        alert.Close();
                        StartGame();
                    });
                }
            }
        });


    }

    void InitLang()
    {
        LangManager.Init();
    }

    void StartGame()
    {
        // Cleared first, so any later instance of this component takes the non-first path.
        _firstEntryGame = false;

        // These assignments override the inspector values, so the switch always takes the
        // Reflection branch and the entry type created is always Game.
        _isTest = false;
        _autoCopyDll = false;
        _appmode = AppMode.ReflectionHotFix;

        switch (_appmode)
        {
            case AppMode.None: CodeLoader.Type = CodeLoader.CodeLoaderType.None; break;
            case AppMode.ILRuntimeHotFix: CodeLoader.Type = CodeLoader.CodeLoaderType.ILRuntime; break;
            case AppMode.ReflectionHotFix: CodeLoader.Type = CodeLoader.CodeLoaderType.Reflection; break;
            default: throw new Exception("Unsupport app mode: " + _appmode);
        }

        CopyDll();

        var loader = CodeLoader.Instance();
        if (_isTest)
        {
            _game = loader.CreateInstance("_TestILR");
        }
        else
        {
            _game = loader.CreateInstance("Game");
        }

        if (_game == null)
            throw new System.Exception("game is null");
        // Only a missing Update handle throws here. The focus forwarder checks its own handle for
        // null.
        _methodUpdate = loader.GetMethod(_game, "Update", 0);
        _methodCoroutine = loader.GetMethod(_game, "CoroutineUpdate", 0);
        _methodAppFocus = loader.GetMethod(_game, "OnApplicationFocus", 1);
        if (_methodUpdate == null)
            throw new System.Exception("can't find the Update method");

        // Awake on the entry object runs last, after every handle is cached.
        loader.Invoke(_game, "Awake");
    }

    void CopyDll()
    {
    }

    void InitEngineConfig()
    {
        QualitySettings.vSyncCount = 0;
        // vSync is off with a 30 fps target, and the fixed step of 0.033 s is close to 1/30 s.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.fixedDeltaTime = 0.033f;

        // A failed resolution adaptation is only logged, and black-bar handling still runs.
        if (ScreenAdapt.Resolution == AdaptResolution.None)
        {
            Debug.LogError("Setting Adapt Resolution failed");
        }
        ScreenAdapt.HandleBlackBar();
    }

    void InitManagers()
    {
        gameObject.AddComponent<_Scheduler>();
        gameObject.AddComponent<TimeManager>();
        gameObject.AddComponent<UpdateManager>();
        gameObject.AddComponent<AudioManager>();
    }
    /// <summary>
    /// Forwards focus changes only after StartGame, and only if a one-parameter OnApplicationFocus
    /// was found.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (_game != null && _methodAppFocus != null)
            CodeLoader.Instance().InvokeCached(_game, _methodAppFocus, hasFocus);
    }

}
