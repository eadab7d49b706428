/*
 * Drives the loading screen shown after login: a progress bar with rotating tips, an optional
 * opening scene and new-account setup for first-time players, then a wait for configuration and
 * user data, then loading of the game scenes and a hand-off to the main menu and the City scene.
 * OnCreate finds the UI and OnFirstShow starts the DelayStart coroutine. Each stage continues to
 * the next through callbacks: DelayStart, then either DoLoadingOP, OnOpLoaded and OnFinishOP or
 * DoLoadingUinfo directly, and finally OnFinishLoading. Update blends the data-stage progress and
 * the scene-loading progress into one bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Linq;

public class GameSceneLoading : GameScene
{
    [Tooltip("进度条文字")]
    Text _loadingText;
    [Tooltip("进度条")]
    Slider _progressBar;
    [Tooltip("底部主菜单")]
    GameObject _mainMenuBottom;
    _QuickButtonSwitch _quickButtonSwitch;

    /// <summary>
    /// Each tip goes through Lang.Get when the instance is constructed, so the array holds text in
    /// the language that is active at that time.
    /// </summary>
    readonly string[] _loadingTips = new string[]
    {
        Lang.Get("击败叛军可搜寻珍稀战舰"),
        Lang.Get("每日福利不要忘记领取哦"),
        Lang.Get("提升军衔可增加全体战舰火力"),
        Lang.Get("进行势力建设以提升势力等级"),
        Lang.Get("完成势力任务赚取资源奖励"),
        Lang.Get("输入坐标可快速定位基地"),
        Lang.Get("启用自动建造快速升级建筑"),
        Lang.Get("当选势力官员享有多重特权"),
        Lang.Get("扫荡副本快速提升指挥官等级"),
        Lang.Get("商城常逛，惊喜常有"),
        Lang.Get("星球领主可获得免费图纸"),
        Lang.Get("一闪一闪亮晶晶，满天都是咱的星")
    };

    GameObject _loadingUi;
    public Camera _menuCamera;
    public static GameSceneLoading Instance;

    /// <summary>
    /// Data-stage progress on a 0–100 scale. OnProgress caps it at 100, and Update weights it at
    /// 20% of the bar.
    /// </summary>
    int _loadingProgressPart_1 = 0;

    /// <summary>
    /// Waits one frame, records the entry time, unloads unused assets and reports 2%, then waits
    /// another frame before choosing a path. New accounts first refresh the recommendation info and
    /// then play the opening scene. Other accounts go straight to loading user data.
    /// </summary>
    IEnumerator DelayStart()
    {
        yield return null;
        _LoadingProfiler.SetTimeEntryLoading(JDDebug.TimeEnd(10, ""));
        Resources.UnloadUnusedAssets();
        OnProgress(2);
        yield return null;

        Game.Instance.CurrentGameState = GameState.Loading_SystemUI;
        if (User.IsNewAccount)
        {
            User.Recomend = new RecomendInfo();
            User.Recomend.Refresh(() =>
            {
                DoLoadingOP();
            });
        }
        else
        {
            DoLoadingUinfo();
        }
    }

    /// <summary>
    /// The sceneLoaded handler is subscribed before the asset bundle load starts, so it is already
    /// in place when the additive OP scene finishes loading.
    /// </summary>
    void DoLoadingOP()
    {
        Alert.Loading(Lang.Get("正在加载开场动画..."));
        OnProgress(5);

        SceneManager.sceneLoaded += OnOpLoaded;

        AssetBundleLoader.LoadSceneAssetBundleAsyn("OP", () =>
        {
            SceneManager.LoadSceneAsync("OP", LoadSceneMode.Additive);
        });
    }


    /// <summary>
    /// The OP director calls this when the opening ends. It makes Loading the active scene again
    /// and instantiates the new-account prefab. The loading UI comes back and user data loading
    /// starts only when account creation finishes, after which the prefab is destroyed.
    /// </summary>
    void OnFinishOP()
    {
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("Loading"));
        EventCenter.Instance.SceneSwitch.Broadcast("OP", "Loading");

        GameObject obj = AssetBundleLoader.LoadInstance<GameObject>("pfb_NewAccount");
        try
        {
            _NewAccount newAccount = new _NewAccount(obj.transform);
            newAccount.OnNewAccountCreateFinish += () =>
            {
                SetLoadingUIVisible(true);
                _LoginBg.Instance.SetVisible(true);
                DoLoadingUinfo();
                UnityEngine.Object.Destroy(obj);
            };
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Runs for every scene loaded while subscribed but acts only on OP. The work waits one frame,
    /// then hides the loading UI and login background, makes OP active, activates its root object
    /// named Director and gives it OnFinishOP as the finish callback. Finally the handler
    /// unsubscribes itself, so later scene loads no longer reach it.
    /// </summary>
    void OnOpLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != "OP") return;
        Alert.DestroyAllAlerts();
        _Scheduler.Instance.PerformInNextFrame(() =>
        {
            SetLoadingUIVisible(false);
            _LoginBg.Instance.SetVisible(false);
            Scene opScene = SceneManager.GetSceneByName("OP");
            SceneManager.SetActiveScene(opScene);
            EventCenter.Instance.SceneSwitch.Broadcast("Login", "OP");

            GameObject[] rootObjs = opScene.GetRootGameObjects();
            GameObject director = rootObjs.FirstOrDefault(obj => obj.name == "Director");
            if (director != null)
            {
                director.SetActive(true);
                director.GetComponent<_OpDirector>().SetOnFinish(OnFinishOP);
            }
            SceneManager.sceneLoaded -= OnOpLoaded;
        });
    }

    /// <summary>
    /// Polls once per frame until configuration reports it is initialised. onFinish may be null.
    /// </summary>
    IEnumerator WaitForCfgLoadingFinish(Action onFinish)
    {
        while (!Cfg.HasInited)
        {
            yield return null;
        }

        if (onFinish != null) onFinish();
    }

    /// <summary>
    /// Reports 3%, waits for configuration, then initialises user data with OnProgress as its
    /// progress sink. OnFinishLoading then runs either on the next frame, when all game scenes are
    /// already loaded, or when LoadAllScenes completes. Timer 10 measures this scene stage for the
    /// profiler.
    /// </summary>
    void DoLoadingUinfo()
    {
        OnProgress(3);
        _Scheduler.Instance.StartCoroutine(WaitForCfgLoadingFinish(() =>
        {
            Uinfo.Instance.Init(OnProgress, () =>
            {
                JDDebug.TimeStart(10);
                if (_GameSceneManager.Instance.HasAllSceneLoaded())
                {
                    _Scheduler.Instance.PerformInNextFrame(() =>
                    {
                        OnFinishLoading();
                        _LoadingProfiler.SetTimeLoadScene(JDDebug.TimeEnd(10, ""));
                    });
                }
                else
                {
                    _GameSceneManager.Instance.LoadAllScenes(() =>
                    {
                        OnFinishLoading();
                        _LoadingProfiler.SetTimeLoadScene(JDDebug.TimeEnd(10, ""));
                    });
                }
            });
        }));
    }

    /// <summary>
    /// The bar blends both stages. With data progress 50 and scene progress 50: (50 * 0.2 +
    /// (int)(50 * 0.8)) * 0.01 = (10 + 40) * 0.01 = 0.5. The tip changes once the server timestamp
    /// has moved more than 10 past the last change. Because _lastTipTs starts at 0, the first
    /// Update with a timestamp above 10 shows a tip.
    /// </summary>
    public override void Update()
    {
        //进度条
        _progressBar.normalizedValue = (_loadingProgressPart_1 * 0.2f + GetSceneLoadingProgress()) * 0.01f;

        //读取tip
        long ts = TimeManager.ServerTimestamp;
        if (ts - _lastTipTs > 10)
        {
            _lastTipTs = ts;
            UpdateLoadingTip();
        }   
    }
    long _lastTipTs = 0;

    void UpdateLoadingTip()
    {
        // Reseeding from the current UTC second makes the pick depend on that second, and it also
        // resets the shared UnityEngine.Random state.
        UnityEngine.Random.InitState(DateTime.UtcNow.Second);
        int index = UnityEngine.Random.Range(0, _loadingTips.Length);
        _loadingText.text = _loadingTips[index];
    }

    /// <summary>
    /// Scales the scene manager's progress by 0.8 and truncates it to int, so a reported 100
    /// contributes 80 of the bar's 100.
    /// </summary>
    int GetSceneLoadingProgress()
    {
        return (int) (_GameSceneManager.Instance.GetLoadingProgress() * 0.8f);
    }

    /// <summary>
    /// Sets the game state to Running before checking for a buffered logout. If a logout is pending
    /// the method returns there, and the main menu, music, notifications, City switch and SDK
    /// reports are all skipped.
    /// </summary>
    void OnFinishLoading()
    {
        SetLoadingUIVisible(false);
        Game.Instance.CurrentGameState = GameState.Running;

        if (Game.Instance.CheckLogoutBuffer())
        {
            return;
        }

        BroadcastManager.Init();

        //主菜单
        _mainMenuBottom.SetActive(true);
        _mainMenuBottom.AddBehaviour<_MainMenu>();

        //背景音乐
        AudioManager.Instace.PlaySound(AudioType.bg, 2);

        //通知
        EventCenter.Instance.LoadingFinish.Broadcast();
        MainEventCenter.Instance.LoadingFinish.Broadcast();
        
        _GameSceneManager.Instance.SwitchScene("City");
        
        PlatformSdk.GetInstance().SubmitUinfo(SdkHelper.CreatePlayerInfo());    // 上报classID 玩家 ID 玩家名称 玩家等级

        //统计
        PlatformSdk.GetInstance().PlatformLogEvent("_tdFinishLoading", User.Uid.ToString());

        if (_LoginBg.Instance)
        {
            _LoginBg.Instance.Destroy();
        }
    }

    public override void SetVisible(bool isVisible)
    {
    }

    void OnProgress(int progress)
    {
        _loadingProgressPart_1 = Math.Min(progress, 100);
    }

    /// <summary>
    /// Starts the quick button switch and, on every scene switch, toggles the two server-time
    /// labels: the world label shows only when the target scene is World.
    /// </summary>
    public override void OnStart()
    {
        _quickButtonSwitch.Start();
        _txt_ServerTime_Default = Find("ServerTime/Text_ServerTime");
        _txt_ServerTime_World = Find("ServerTime/Text_ServerTimeWorld");

        EventCenter.Instance.SceneSwitch.AddListener((data1, data2)=>
        {
            switch (data2)
            {
                case "World":
                    _txt_ServerTime_Default.SetActive(false);
                    _txt_ServerTime_World.SetActive(true);
                    break;
                default:
                    _txt_ServerTime_Default.SetActive(true);
                    _txt_ServerTime_World.SetActive(false);
                    break;
            }
        });
    }
    GameObject _txt_ServerTime_Default, _txt_ServerTime_World;

    public override void OnFirstShow()
    {
        Alert.DestroyAllAlerts();
        _Scheduler.Instance.StartCoroutine(DelayStart());
        _menuCamera.enabled = true;
        SetLoadingUIVisible(true);
    }

    void SetLoadingUIVisible(bool visible)
    {
        _loadingUi.SetActive(visible);
    }

    /// <summary>
    /// Holds listeners queued by WaitForLoaded before the scene has loaded. OnCreate runs them one
    /// frame later and then closes the loading alert.
    /// </summary>
    Action loadedListener = null;

    /// <summary>
    /// Runs the listener immediately when already loaded; otherwise shows a loading alert and
    /// queues the listener.
    /// </summary>
    public void WaitForLoaded(Action listener)
    {
        if (HasLoaded())
        {
            listener();
        }
        else
        {
            Alert.Loading("");
            loadedListener += listener;
        }
    }

    /// <summary>
    /// Because queued listeners are deferred a frame, they run after this method has set Instance
    /// and found the UI below. Everything starts hidden (loading UI, main menu, menu camera) until
    /// OnFirstShow and OnFinishLoading turn it on.
    /// </summary>
    public override void OnCreate()
    {
        if (loadedListener != null)
        {
            _Scheduler.Instance.PerformInNextFrame(() =>
            {
                loadedListener();
                Alert.DestroyAllAlerts();
            });
        }

        Instance = this;

        _loadingUi = Find("LoadingUI");
        _loadingText = _loadingUi.transform.FindText("Text");
        _progressBar = _loadingUi.transform.Find<Slider>("Slider");
        SetLoadingUIVisible(false);
        _mainMenuBottom = Find("pfb_MainMenuBottom");
        _mainMenuBottom.SetActive(false);
        _menuCamera = this.Find<Camera>("MenuCamera");
        _menuCamera.enabled = false;
        _quickButtonSwitch = Find("QuickButtonSwitch").AddBehaviour<_QuickButtonSwitch>();
        Find("ServerTime").AddBehaviour<_ServerTime>();
    }

    public override string Name
    {
        get
        {
            return "Loading";
        }
    }
}
