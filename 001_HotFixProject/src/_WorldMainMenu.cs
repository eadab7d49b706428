/*
 * Runs the world-scene main menu. Init looks up widgets and cameras by name from object groups,
 * registers this object for updates, and sets up the minimap, planet-war, drop and fleet panels.
 * Awake and InitEvents subscribe to event-center events, and Start wires the button handlers, asks
 * the server about free warping and fills the first resource and soldier texts. Each Update cleans
 * the coordinate inputs, counts down the mask camera, ticks the active world mission and redraws
 * the pirate counter. Init must run before Awake, Start and Update, because they all use the
 * fields it assigns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LitJson;
using UnityEngine.UI;

public class _WorldMainMenu : IUpdate
{
    ObjectGroup UI;
    Text _textPirateCount;
    Button _btnWarpToGalaxy;
    /// <summary>
    /// Value returned by the "canFreeGotoMiddle" RPC. The galaxy warp button is shown only when
    /// this is 1 and the player's area level is 0.
    /// </summary>
    int _enableIntoMiddle = 0;


    [SerializeField, Tooltip("国战演示按钮")]
    Button _btnBattleGuide;

    [Tooltip("国战演示"), SerializeField]
    _SpaceBattleGuide _battleGuide;

    [SerializeField]
    Image _screenMask;
    [SerializeField]
    GameObject _cameraScreen;
    [SerializeField]
    GameObject _cameraMask;
    [SerializeField]
    _World _myWorld;
    /// <summary>
    /// Assigned in Init, so it refers to the most recently initialized menu.
    /// </summary>
    public static _WorldMainMenu Instance { get; private set; }

    public void Init(ObjectGroup a, ObjectGroup cameraObj, _World b)
    {
        Instance = this;
        // These two cameras are swapped by OpenSceneMask and CloseSceneMask.
        _cameraScreen = cameraObj.Get<Transform>("Camera_Scene").gameObject;
        _cameraMask = cameraObj.Get<Transform>("Camera_UItarget").gameObject;
        UI = a;
        _btnBattleGuide = UI.Get<Button>("_btnBattleGuide");
        _screenMask = UI.Get<Image>("_screenMask");
        _myWorld = b;
        _textSoldierNum = UI.Get<Text>("Text_SoldierCount");
        
        _txtArea = UI.Get<Text>("_txtArea");
        _inputX = UI.Get<InputField>("_inputX");
        _inputY = UI.Get<InputField>("_inputY");
        // Both inputs start at "0". The first Update sees the text differ from the empty oldX and
        // oldY, and CheckInputXy raises it to "1".
        _inputX.text = "0";
        _inputY.text = "0";
        _btnJump = UI.Get<Button>("_btnJump");
        _btnGoHome = UI.Get<Button>("_btnGoHome");

        _btnCollection = UI.Get<Button>("_btnCollection");
        _btnWorldMap = UI.Get<Button>("_btnWorldMap");

        _btnWarpToCenter = UI.Get<Button>("_btnWarpToCenter");
        _btnWarpToCenter.gameObject.SetActive(false);

        _btnWarpToGalaxy = UI.Get<Button>("_btnWarpToGalaxy");

        _btnWorldMission = UI.Get<Button>("_btnWorldMission");
        _tagWorldMission = UI.Get<GameObject>("_tagWorldMission").gameObject;
        // The image is fetched from the same "_btnWorldMission" object as the button.
        _imgWorldMission = UI.Get<Image>("_btnWorldMission");
        _txtWorldMission = UI.Get<Text>("_txtWorldMission");

        _textPirateCount = UI.Get<Text>("Text_PirateCount");

        _rightTrans = UI.Get<Transform>("Button_Right");
        _rightTrans.gameObject.AddBehaviour<WorldMainMenu_Right>().Init(_rightTrans, b);
        _rightTrans.gameObject.SetActive(true);

        _btnPlanetWar = UI.Get<Button>("PlanetWar");
        _btnDrops = UI.Get<Button>("ItemDrop");
        _btnFleetAction = UI.Get<Button>("FleetAction");
        // The drop button stays hidden until a DropsItem event shows it.
        _btnDrops.gameObject.SetActive(false);

        JDBehaviourManager.RegisterUpdateBehaviour(this);

        // The minimap is held only in this local variable after Init.
        _WorldMiniMap _instance = new _WorldMiniMap();
        _instance.Init(UI.Get<ObjectGroup>("MiniMap"));

        _WorldPlanetWar.Inst.Init(UI.Get<ObjectGroup>("pfb_worldFunction1"));
        _ItemDrops.Inst.Init(UI.Get<ObjectGroup>("pfb_pirateReward"));
        _FleetActionManager.Inst.Init(UI.Get<ObjectGroup>("FleetManager"));
    }

    private void JumpTo()
    {
        // The jump handler rejects empty fields, and Update reduces the text to digits clamped to
        // 1..500, so this parse normally gets a plain number.
        _posX = int.Parse(_inputX.text);
        _posY = int.Parse(_inputY.text);
        WorldVector2 pos = new WorldVector2(_posX, _posY);
        // The grid coordinates are converted to a float world position, then to a planet id, which
        // becomes the next target.
        WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(pos.ToFloat()));

    }

    /// <summary>
    /// The float coordinates are truncated toward zero, so 12.7 becomes 12. The area index comes
    /// from WorldPosition, not from the arguments.
    /// </summary>
    public void SetDefaulPos(float defaultPosx, float defaultPosy)
    {
        _posX = (int)defaultPosx;
        _posY = (int)defaultPosy;
        _inputX.text = _posX.ToString();
        _inputY.text = _posY.ToString();

        _areaIndex = WorldPositionCul.GetAreaIndex(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY());
        
        // _area_record starts at -1, so the first call writes the area name unless the index is
        // itself -1. After that, the text is rewritten only when the area changes.
        if (_areaIndex != _area_record)
        {
            _txtArea.text = Cfg.CastleName.GetAreaName(_areaIndex);
            _area_record = _areaIndex;
        }
    }


    public void Awake()
    {
        InitEvents();

        //刷新活动区域显示
        EventCenter.Instance.MovePlanet.AddListener((int lastPos, P_MovePlanet newPos) =>
        {
            CheckFreeWarpToGalaxy();
        });

        WorldUtils.Inst.RefreshMapStep(delegate(int data)
        {
            CheckFreeWarpToGalaxy();
        });

        //进入世界地图，执行初始化任务
        EventCenter.Instance.SceneSwitch.AddListener(delegate(string before, string after)
        {
            // Any open planet war panel is closed on every scene switch, whatever the target
            // scene.
            _WorldPlanetWar.Inst.ClosePlanetWar(false);

            // The world mission is set up only on the first entry into "World". Logout sets
            // _initMission back to true, so the next entry sets it up again.
            if (_initMission && after == "World")
            {
                _initMission = false;
                InitWorldMission();
            }
        });

        EventCenter.Instance.BaseWarp_CenterArea.AddListener(()=>
            {
                // A per-user PlayerPrefs flag makes this center-area guide appear once per user
                // id. Guide mode 2 is shown, and the flag is saved as 1.
                int flag = PlayerPrefs.GetInt("DisplayBattleGuide2" + User.Uid, 0);
                if(flag != 1)
                {
                    CheckBattleGuideInit();
                    _battleGuide.OnShow(2);
                    PlayerPrefs.SetInt("DisplayBattleGuide2" + User.Uid, 1);
                }
            });

        EventCenter.Instance.Logout.AddListener(() =>
        {
            _initMission = true;
        });

        // Surrogate code units (the halves of emoji and other characters outside the BMP) are
        // replaced with '\0', which Unity's InputField treats as "add nothing".
        _inputX.onValidateInput += (string text, int charIndex, char addedChar) =>
        {
            if (Char.GetUnicodeCategory(addedChar) != System.Globalization.UnicodeCategory.Surrogate)
            {
                return addedChar;
            }
            return '\0';
        };
        _inputY.onValidateInput += (string text, int charIndex, char addedChar) =>
        {
            if (Char.GetUnicodeCategory(addedChar) != System.Globalization.UnicodeCategory.Surrogate)
            {
                return addedChar;
            }
            return '\0';
        };
    }

    void InitEvents()
    {
        EventCenter.Instance.UpdateResInfo.AddListener(RefreshRes);
        EventCenter.Instance.UpdateGold.AddListener(RefreshGold);
        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldierNum);

        EventCenter.Instance.PlayerLvUp.AddListener(delegate()
        {
            // After the icon config gets the new level, _checkBattleGuide is set so that the next
            // Update runs CheckBattleGuideNeedDisplay.
            Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;

            List<int> _list = Cfg.IconOpen.CheckUnlockIconByLv();
            _checkBattleGuide = true;
        });

        EventCenter.Instance.MissionGotReward.AddListener(delegate(int mid)
        {
            // Only NORMAL missions advance the mission sequence used for icon unlocks.
            if(Cfg.Mission.GetMissionType(mid) ==  MissionType.NORMAL)
            {
                Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
                List<int> _list = Cfg.IconOpen.CheckUnlockIconByMid();
            }
            
        });

        EventCenter.Instance.DropsItem.AddListener(delegate(){
            _btnDrops.gameObject.SetActive(true);
        });
    }


    void RefreshSoldierNum()
    {
        _textSoldierNum.text = Lang.Get("兵力") + " " + GLobal.NumFormat(Uinfo.Instance.Soldier.GetAllSoldierNum());
    }

    void RefreshGold()
    {
    }
    private void CheckBattleGuideInit()
    {
        if (_battleGuide == null)
        {
            // The guide prefab is created lazily on first use and parented beside the menu UI. The
            // guide receives CloseSceneMask and OpenSceneMask as callbacks, so it can swap the
            // cameras.
            _battleGuide = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("SpaceBattle_Guide/PFB_SpaceBattleGuide")).GetComponent<_SpaceBattleGuide>();
            _battleGuide.transform.SetParent(this.UI.transform.parent);
            _battleGuide.InitParams(() => { CloseSceneMask(); }, () => { OpenSceneMask(); }, Uinfo.Instance.Player.Info.ustate, Uinfo.Instance.Player.Info.uname);
        }
    }

    public void CheckFreeWarpToGalaxy()
    {
        // The button needs both the server flag and an area of level 0. Any other combination
        // hides it.
        if (_enableIntoMiddle == 1
            && WorldConfig.GetAreaLevel(WorldPosition.Inst.GetPlayerAreaIndex()) == 0)
        {
            _btnWarpToGalaxy.gameObject.SetActive(true);
        }
        else
        {
            _btnWarpToGalaxy.gameObject.SetActive(false);
        }
    }
    public void CheckFreeWarp()
    {
        // The reply arrives asynchronously and updates the warp button when it is stored.
        Rpc.Send("canFreeGotoMiddle", null, delegate(int v)
        {
            _enableIntoMiddle = v;
            CheckFreeWarpToGalaxy();
        }, true);
    }


    /// <summary>
    /// Each call adds another listener to every button, so this must run only once. Start is where
    /// it is called.
    /// </summary>
    void InitButtons()
    {
        _btnWorldMission.onClick.AddListener(delegate()
        {
            // Clicks do nothing while no world mission is active.
            if (_activedWorldMission != null)
                _activedWorldMission.OnClick();
        });


        _btnBattleGuide.onClick.AddListener(() =>
        {
            ShowBattleGuide();
        });

        _btnCollection.onClick.AddListener(delegate()
        {
            DialogManager.Show<_D_World_Collection>().OnShow(-1);
        });

        _btnGoHome.onClick.AddListener(delegate()
        {
            MessageManager.Show(Lang.Get("跳转至玩家基地"));
            _myWorld.JumpToBase();
        });
        _btnJump.onClick.AddListener(delegate()
        {
            if (string.IsNullOrEmpty(_inputX.text) || string.IsNullOrEmpty(_inputY.text))
            {
                MessageManager.Show(Lang.Get("请输入X、Y坐标"));
                return;
            }
            JumpTo();
        });

        _btnWorldMap.onClick.AddListener(delegate()
        {
            _GameSceneManager.Instance.SwitchScene("Galaxy");
        });

        _btnWarpToGalaxy.onClick.AddListener(delegate()
        {
            WorldUtils.MoveBaseToNextGalaxy();
        });

        _btnPlanetWar.onClick.AddListener(delegate()
        {
            _WorldPlanetWar.Inst.OpenPlanetWar();
        });

        _btnDrops.onClick.AddListener(delegate(){
            // Opens the mail dialog for the current drop's mid, then hides the drop button
            // together with its tip and graphic.
            DialogManager.Show<_D_Top_Email>().OnShow(_ItemDrops.Inst._info.mid);
            SetDropButton();
        });
        _btnFleetAction.onClick.AddListener(delegate(){
            _FleetActionManager.Inst.Show();
        });
    }

    private void SetDropButton(){
        _btnDrops.gameObject.SetActive(false);
        _ItemDrops.Inst.Tips.SetActive(false);
        _ItemDrops.Inst.GraphDrop.SetActive(false);
    }

    public void Start()
    {
        // The gameObject property below returns the UI root, so the Canvas is read from that root.
        var canvas = this.gameObject.GetComponent<Canvas>();
        canvas.worldCamera = GameSceneLoading.Instance._menuCamera;

        CheckFreeWarp();
        InitButtons();


        P_ResInfo info = Uinfo.Instance.Res.Info;

        // Resource info may still be null, for example before the server data has arrived. In that
        // case the initial refresh is skipped.
        if (info != null)
        {
            RefreshRes(info);
        }

        RefreshGold();
        RefreshSoldierNum();

        EventCenter.Instance.SceneSwitch.AddListener(delegate(string before, string after)
        {
            if (after == "World")//进入星球场景触发新手国战引导
            {

                // Unlike _initMission, _firstSwitchWorld is never reset. The guide check therefore
                // runs only on the first "World" entry for this instance.
                if (_firstSwitchWorld)
                {
                    _firstSwitchWorld = false;
                    CheckBattleGuideNeedDisplay();
                }
            }
        });
    }

    private void ShowBattleGuide()
    {
        CheckBattleGuideInit();

        // Guide mode 2 is used in the center area and mode 1 elsewhere. Saving the flag stops
        // DisPlayBattleGuide from starting the automatic flow again for this user.
        if (WorldPosition.Inst.GetPlayerAreaIndex() == WorldConfig.CENTER_AREA_INDEX)
        {
            _battleGuide.OnShow(2);
        }
        else
        {
            _battleGuide.OnShow(1);
        }

        PlayerPrefs.SetInt("DisplayBattleGuide" + User.Uid, 1);
    }

    public void OpenSceneMask()
    {
        _cameraMask.SetActive(true);
        _cameraScreen.SetActive(false);

        _screenMask.gameObject.SetActive(true);
        // The scene camera stays off until CloseSceneMask. Update switches the mask camera off
        // after two frames: the count goes from 2 to 1 in the first frame, then from 1 to 0 in the
        // second, when the camera is deactivated.
        _checkCloseMaskCamera = 2;
    }

    public void CloseSceneMask()
    {
        _cameraMask.SetActive(false);
        _cameraScreen.SetActive(true);
        _screenMask.gameObject.SetActive(false);
    }

    private void DisPlayBattleGuide()
    {
        int flag = PlayerPrefs.GetInt("DisplayBattleGuide" + User.Uid, 0);
        // The guide button is always made visible here. The mission flow that ends by showing the
        // guide runs only while the user's flag is still 0.
        _btnBattleGuide.gameObject.SetActive(true);
        if (flag == 0)
        {
            string missionFlow = "2|1100,2|1101,2|1102,2|1103";

            MissionUtils.DoCustomFlow(missionFlow, delegate()
            {
                ShowBattleGuide();
            });


        }
        _checkBattleGuide = false;
    }

    private void CheckBattleGuideNeedDisplay()
    {
        List<int> canUnlock = Cfg.IconOpen.CheckAllUnlockIcons();
        for (int i = 0; i < canUnlock.Count; i++)
        {
            // Display is triggered only when the unlockable icon list contains the id 32.
            if (canUnlock[i] == 32)
            {
                DisPlayBattleGuide();
                return;
            }
        }

    }

    private void RefreshRes(P_ResInfo res)
    {
    }

    private int _posX = 1;
    private int _posY = 1;
    private int _area_record = -1;
    bool _initMission = true;
    #region 右边按钮
    public GameObject gameObject { get { return UI.gameObject; } }
    #endregion


    #region 世界任务

    void RefreshWorldMission()
    {
        P_Mission pm = null;
        int tid = currentTid;
        // The current mission is kept while it is unfinished. Once it finishes, or if none is
        // active, the scan restarts from currentTid.
        if (_activedWorldMission == null || _activedWorldMission.Refresh().IsFinish())
        {
            do
            {
                foreach (P_Mission m in Uinfo.Instance.Mission.MissionList.mission)
                {
                    if (m.tid == tid)
                    {
                        pm = m;
                        break;
                    }
                }
                if (pm != null)
                {
                    // A mission qualifies if it is either unfinished or finished with its reward
                    // still unclaimed.
                    if (!pm.IsFinished() || !pm.HasGetReward())
                    {
                        currentTid = tid;

                        _activedWorldMission = _worldMission;
                        _activedWorldMission.SetMissionId(currentTid);
                        _activedWorldMission.Refresh();
                        
                        _btnWorldMission.gameObject.SetActive(true);
                        CheckFreeWarpToGalaxy();
                        return;
                    }
                }
                // Ids advance by deltaTid until they pass maxTid. For example, if 20010 is
                // finished and claimed, 20020 is checked next.
                tid = tid + deltaTid;
            } while (tid <= maxTid);

            // No qualifying id in range: the world mission is cleared and its button hidden.
            _activedWorldMission = null;
            _btnWorldMission.gameObject.SetActive(false);
        }
    }
    void InitWorldMission()
    {
        // Every later mission list refresh re-runs the scan, starting from the stored currentTid.
        EventCenter.Instance.MissionRefresh.AddListener(delegate (P_MissionList _list)
        {
            RefreshWorldMission();
        });
        _worldMission = new WorldMission();
        _worldMission.SetItem(_imgWorldMission, _txtWorldMission, _tagWorldMission);
        // The first scan starts at the lower bound, limitTid.
        currentTid = limitTid;
        RefreshWorldMission();
    }

    /// <summary>
    /// With these values the scan covers 20010, 20020 and so on up to 20330, which is 33 ids.
    /// </summary>
    private static int limitTid = 20010;//任务id的的下限是20010
    private static int maxTid = 20330;
    private static int deltaTid = 10;

    [SerializeField, Tooltip("世界任务按钮")]
    Button _btnWorldMission;
    [SerializeField, Tooltip("世界任务标签")]
    GameObject _tagWorldMission;
    [SerializeField, Tooltip("世界任务按钮图片")]
    Image _imgWorldMission;
    [SerializeField, Tooltip("世界任务按钮文本")]
    Text _txtWorldMission;
    Interface_WorldMission _activedWorldMission;
    WorldMission _worldMission;
    private int currentTid;
    int _areaIndex;
    bool _firstSwitchWorld = true;
    /// <summary>
    /// 国战演示标志
    /// </summary>
    bool _checkBattleGuide = false;

    /// <summary>
    /// 遮罩相机延时关闭计数
    /// </summary>
    int _checkCloseMaskCamera = 0;

    [Tooltip("后备士兵数量文字")]
    Text _textSoldierNum;

    /// <summary>
    /// Root of the right-side panel, which is driven by the WorldMainMenu_Right behaviour added in
    /// Init.
    /// </summary>
    public Transform _rightTrans;
    [SerializeField, Tooltip("当前星域")]
    private UnityEngine.UI.Text _txtArea;
    #endregion

    #region 跳转坐标
    [Tooltip("X坐标输入框"), SerializeField]
    private UnityEngine.UI.InputField _inputX;
    [SerializeField, Tooltip("Y坐标输入框")]
    private UnityEngine.UI.InputField _inputY;
    [Tooltip("跳转按钮"), SerializeField]
    private UnityEngine.UI.Button _btnJump;
    [SerializeField, Tooltip("跳转到玩家主城")]
    private UnityEngine.UI.Button _btnGoHome;
    [Tooltip("收藏坐标"), SerializeField]
    private UnityEngine.UI.Button _btnCollection;
    [SerializeField, Tooltip("世界地图")]
    private UnityEngine.UI.Button _btnWorldMap;
    [SerializeField, Tooltip("星球战按钮")]
    private UnityEngine.UI.Button _btnPlanetWar;
    [Tooltip("战舰按钮"), SerializeField]
    private Button _btnFleetAction;
    [SerializeField, Tooltip("掉落按钮按钮")]
    private Button _btnDrops;
    [Tooltip("迁移至中心区域"), SerializeField]
    private Button _btnWarpToCenter;
    #endregion

    /// <summary>
    /// Keeps only ASCII digits, then clamps the value to 1..500. For example, "a7b00" becomes "700"
    /// and then "500", and "0" becomes "1". Text left empty stays empty, so the jump handler can
    /// report it.
    /// </summary>
    void CheckInputXy(InputField input)
    {
        var value = "";

        var target = input.text;
        for (var i = 0; i < target.Length; i++)
        {
            var c = target[i];
            if (c >= '0' && c <= '9')
            {
                value = value + c;
            }
        }
        input.text = value;
        if (string.IsNullOrEmpty(input.text))
        {
            return;
        }
        var num = int.Parse(input.text);
        if (num < 1)
        {
            input.text = "1";
        }
        else if (num > 500)
        {
            input.text = "500";
        }
    }

    /// <summary>
    /// Hold the last cleaned text, so CheckInputXy runs only when the user changes a field. Storing
    /// the cleaned value keeps the method's own edit from triggering it again.
    /// </summary>
    string oldX = "";
    string oldY = "";


    public void Update()
    {
        if (_inputX.text != oldX)
        {
            CheckInputXy(_inputX);
            oldX = _inputX.text;
        }
        if (_inputY.text != oldY)
        {
            CheckInputXy(_inputY);
            oldY = _inputY.text;
        }
        // The level-up listener sets this flag, so the guide check runs here on the update loop
        // instead of inside the event.
        if (_checkBattleGuide)
        {
            CheckBattleGuideNeedDisplay();
            _checkBattleGuide = false;
        }
        if (_checkCloseMaskCamera > 0)
        {
            _checkCloseMaskCamera--;
            if (_checkCloseMaskCamera == 0)
            {
                _cameraMask.SetActive(false);
            }
        }
        if (_activedWorldMission != null)
        {
            _activedWorldMission.OnUpdate();
        }

        // The pirate counter is rebuilt every frame from the daily action info. The two
        // placeholders are the current kill count and the maximum.
        _textPirateCount.text = string.Format(Lang.Get("本日击杀海盗 {0}/{1}"), Uinfo.Instance.DailyAction.Info.daily_pirate_count, Uinfo.Instance.DailyAction.Info.daily_priates_max);
    }
}
