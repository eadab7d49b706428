/*
 * Runs the main-menu HUD. Awake looks up child objects by path, attaches helper behaviours, wires
 * button clicks and event-bus listeners, and then sets the initial red dots and unlocked icons.
 * Buttons are switched on through their ObjectOnOff behaviour, either from config at startup or
 * from level-up and mission-reward unlock events. SetButtonPosition then places the visible
 * buttons: the first five go on the main row and the rest go into the collapsible second panel.
 * Fleet red-dot refreshes are deferred through a dirty flag until no full-screen dialog is open.
 * The order of the Init calls matters because later steps read fields and behaviours set by
 * earlier ones.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Cfg;
using System.Linq;

public class _MainMenu : JDBehaviour,IUnique
{
    #region UI变量

    [SerializeField]
    [Tooltip("主按钮节点")]
    private GameObject _buttonRoot_main;


    [Tooltip("2级按钮节点")]
    [SerializeField]
    private GameObject _buttonRoot_2nd;

    [SerializeField]
    [Tooltip("2级菜单")]
    private GameObject _panel2nd;

    [Tooltip("展开2级")]
    [SerializeField]
    private Button _btnShow2nd;

    [Tooltip("折叠2级")]
    [SerializeField]
    private Button _btnHide2nd;

    [Tooltip("世界按钮背景")]
    [SerializeField]
    private GameObject _buttonWorldBg;

    [SerializeField]
    [Tooltip("世界按钮")]
    private Button _btnWorld;

    [SerializeField]
    [Tooltip("基地按钮")]
    private Button _btnBase;

    [SerializeField]
    [Tooltip("按钮背景")]
    private GameObject _buttonBgs;

    [SerializeField]
    [Tooltip("舰队界面按钮")]
    private Button _btnFleet;

    [SerializeField]
    [Tooltip("任务按钮")]
    private Button _btnTask;

    [Tooltip("背包按钮")]
    [SerializeField]
    private Button _btnBag;

    [Tooltip("邮件按钮")]
    [SerializeField]
    private Button _btnMail;

    [SerializeField]
    [Tooltip("邮件红点")]
    private Image _mailRedPoint;

    [Tooltip("舰队红点")]
    [SerializeField]
    private Image _fleetRedPoint;

    [Tooltip("势力红点")]
    [SerializeField]
    private Image _stateRedPoint;

    [Tooltip("联盟按钮")]
    [SerializeField]
    private Button _btnState;

    [SerializeField]
    [Tooltip("设置按钮")]
    private Button _btnSetting;

    [Tooltip("设置按钮小红点")]
    [SerializeField]
    private Image _redPointSet;

    [SerializeField]
    [Tooltip("排行榜按钮")]
    private Button _btnRank;

    [Tooltip("副本战斗按钮")]
    [SerializeField]
    private Button _btnStages;

    [SerializeField]
    [Tooltip("聊天框")]
    private GameObject _worldChat;

    [SerializeField]
    [Tooltip("警报")]
    private GameObject _worldAlart;
    private GameObject _taskBar;  //新舰解锁菜单

    /// <summary>
    /// X offsets for the first five visible buttons on the main row, used by SetButtonPosition in
    /// order of visibility.
    /// </summary>
    int[] _btnLocalPos_x = new int[]{ -98,0,98,348,446};
    /// <summary>
    /// X offsets for the visible buttons that spill past the fifth into the second-level panel.
    /// </summary>
    int[] _btnLocalPos_x_2nd = new int[] { -198, -66, 66, 198, 330 };

    #endregion

    /// <summary>
    /// Holds the buttons placed in the second panel. It is rebuilt on each SetButtonPosition and
    /// read by Set2ndButtonPanel to stagger their open animation.
    /// </summary>
    List<Transform> _2ndBtns = new List<Transform>();
    /// <summary>
    /// Sets the order in which buttons are laid out; the first five visible entries take the main
    /// row. InitButtons and CheckUIOpen both assign it, with different orders (CheckUIOpen swaps
    /// Bag and Task), so the order after any unlock check is CheckUIOpen's.
    /// </summary>
    GameObject[] _buttonIndex;

    private class OpenType{
        public const int Config = 0;
        public const int Functional = 1;
    }
    /// <summary>
    /// One-shot flag that lets SetStateRedPoint force the state red dot on when a mission reminder
    /// is pending. It is set at Awake and again on the state-mission push, and cleared once it has
    /// been used.
    /// </summary>
    bool _stateMissionInitOrPush;
    bool _stateElection;
    /// <summary>
    /// InitRef must run first because every later step dereferences the looked-up fields.
    /// InitBehaviour must come before InitUi, whose unlock and layout code calls
    /// GetBehaviour&lt;ObjectOnOff&gt;. InitButtons gives _buttonIndex a value before the first
    /// SetButtonPosition.
    /// </summary>
    public override void Awake(){
        _stateMissionInitOrPush = true;
        _stateElection = true;
        InitRef();
        InitBehaviour();
        InitButtons();
        InitEvents();
        InitUi();
    }

    #region 界面显示
    void CheckStateButtonName()
    {
        _btnState.GetComponentInChildren<Text>().text = Uinfo.Instance.Player.GetStateName();
    }
    #endregion

	/// <summary>
	/// Overwrites any inspector-assigned references with lookups by hierarchy path. If a child is
	/// renamed or moved, transform.Find returns null and the .gameObject access throws during
	/// Awake.
	/// </summary>
	void InitRef(){
        _buttonRoot_main = transform.Find("Canvas/Menu/Button_Root_Main").gameObject;
        _buttonRoot_2nd = transform.Find("MoreButton/Button_Root_2nd").gameObject;
        _panel2nd = transform.Find("MoreButton").gameObject;

        _btnShow2nd = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Show2nd");
        _btnHide2nd = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Hide2nd");
        _buttonWorldBg = transform.Find("CanvasHigher/BG_ButtonWorld").gameObject;
        _btnWorld = UguiExtension.Find<Button>(transform, "CanvasHigher/ButtonWorld");
        _btnBase = UguiExtension.Find<Button>(transform, "CanvasHigher/ButtonBase");
        _buttonBgs = transform.Find("Canvas/Menu/ButtonBG").gameObject;
        _btnFleet = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Fleet");
        _btnTask = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Task");

        _btnBag = UguiExtension.Find<Button>(transform, "MoreButton/Button_Root_2nd/Button_Bag");
        _btnMail = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Mail");
        _mailRedPoint = UguiExtension.Find<Image>(transform, "Canvas/Menu/Button_Root_Main/Button_Mail/RedPoint");
        _fleetRedPoint = UguiExtension.Find<Image>(transform, "Canvas/Menu/Button_Root_Main/Button_Fleet/RedPoint");
        _stateRedPoint = UguiExtension.Find<Image>(transform, "Canvas/Menu/Button_Root_Main/Button_State/RedPoint");
        _btnState = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_State");

        _btnSetting = UguiExtension.Find<Button>(transform, "MoreButton/Button_Root_2nd/Button_Setting");
        _redPointSet = UguiExtension.FindImage(transform, "MoreButton/Button_Root_2nd/Button_Setting/RedPoint");
        _btnRank = UguiExtension.Find<Button>(transform, "MoreButton/Button_Root_2nd/Button_Rank");

        _btnStages = UguiExtension.Find<Button>(transform, "Canvas/Menu/Button_Root_Main/Button_Stages");

        _worldChat = transform.Find("Canvas/Menu/Bars/Chat").gameObject;
        _worldAlart = transform.Find("Canvas/Menu/Bars/Alert").gameObject;
		_taskBar = transform.Find("Canvas/Menu/Bars/TaskBar").gameObject;
    }

    void InitBehaviour()
    {
        // Called with the scene names "City" and "World", the same names the scene-switch
        // listeners compare against.
        BelowDialogVisibility.Create(gameObject, "City", "World");

        List<GameObject> gobSetObjectOnOffList = new List<GameObject>()
        {
            _btnMail.gameObject,_btnBag.gameObject,_btnBase.gameObject,_btnFleet.gameObject,_btnRank.gameObject,
            _btnSetting.gameObject,_btnState.gameObject,_btnTask.gameObject,_btnWorld.gameObject,
            _btnStages.gameObject,
            _worldChat.gameObject,_worldAlart.gameObject
        };

        // Every object that later has GetBehaviour<ObjectOnOff> called on it, or is read in
        // SetButtonPosition, must be in this list. Otherwise those calls find no behaviour.
        foreach (GameObject gob in gobSetObjectOnOffList)
        {
            gob.AddBehaviour<ObjectOnOff>();
        }

        // Attaches chat input handling to the chat bar, the hostile-warning behaviour to the alert
        // bar, and the ship pre-unlock behaviour to the task bar.
        new _ChatInput(_worldChat.transform);
        _worldAlart.gameObject.AddBehaviour<MainHostileWarning>();
        _taskBar.gameObject.AddBehaviour<_ShipPreUnlock>();
        
     }
    /// <param name="isShow">不显示,不调用就不显示</param>
    public void ResetRedPointSet(bool isShow = false)
    {
        _redPointSet.gameObject.SetActive(isShow);
    }
    
    #region 界面显示
    /// <summary>
    /// The state button's sprite comes from the player's state id. All four red dots are hidden
    /// first and then re-evaluated by their own checks, so their final state depends only on
    /// current data.
    /// </summary>
    void InitUi() {
        int stateID = Uinfo.Instance.Player.Info.ustate;
        _btnState.gameObject.GetComponent<Image>().sprite = WorldUtils.GetStateIconButton(stateID);
        
        _mailRedPoint.gameObject.SetActive(false);
        _fleetRedPoint.gameObject.SetActive(false);
		_stateRedPoint.gameObject.SetActive (false);
		_redPointSet.gameObject.SetActive (false);
        RefreshUnreadMailNum ();
        RefreshUpgradeFleet();
        SetStateRedPoint ();
        InitCheckButtonOpen();
      
        // The server-info request may finish later. The rank button is toggled on only when
        // rank_open is 1, and the button layout is not recomputed in this callback.
        main.GetModule<ServerInfoOpen>().GetOrRequest(delegate (P_ServerInfoOpen data) {
            _btnRank.gameObject.GetBehaviour<ObjectOnOff>().SetActive(data.rank_open == 1, 1);
        });

        CheckStateButtonName();
    }

    /// <summary>
    /// The mid argument is ignored. The int parameter lets the method be passed straight to the
    /// NewMailRead listener. For example, sys_unread 0 plus report_unread 2 gives 2, so the dot
    /// shows.
    /// </summary>
    void RefreshUnreadMailNum(int mid = 0) {
        int count = Uinfo.Instance.Mail.MetaInfo.sys_unread + Uinfo.Instance.Mail.MetaInfo.report_unread;
        _mailRedPoint.gameObject.SetActive(count > 0);
    }

    /// <summary>
    /// Coalesces bursts of fleet events. The first event in a frame sets the flag and schedules one
    /// refresh for the next frame, and later events see the flag and add nothing. While a
    /// full-screen dialog is open, only the flag is set, and the DialogClose or SceneSwitch
    /// listeners run the refresh once the dialog is gone.
    /// </summary>
    void SetFleetRedPointDirty() {
        if (!DialogManager.HasFullScreenDialogShow())
        {
            if (!_needToRefreshFleetRedPoint)
            {
                _needToRefreshFleetRedPoint = true;
                PerformInNextFrame(RefreshUpgradeFleet);
            }
        }
        else {
            _needToRefreshFleetRedPoint = true;
        }
    }

    bool _needToRefreshFleetRedPoint;
    /// <summary>
    /// Clears the dirty flag first, so any event after this point can schedule a new refresh. It
    /// scans the attack ships and shows the dot on the first ship that has a better equip swap, an
    /// equip upgrade, a tech-clone unlock or a model upgrade. If none qualifies, the dot is hidden.
    /// </summary>
    void RefreshUpgradeFleet() {
        _needToRefreshFleetRedPoint = false;

        ShipYardInfo ship_info = Uinfo.Instance.ShipYard;
        var ships = ship_info.AttackShips;
        for (int i=0;i<ships.Count;i++){
            var ship = ships[i];
            int shipId = ship.ship_id;
            if (Uinfo.Instance.ShipYard.CanSwitchBetterEquip(shipId) || Uinfo.Instance.ShipYard.CanUpgradeEquip(shipId)
                || Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(shipId) || Uinfo.Instance.ShipYard.CanUpgradeShipModel(shipId))
            {
                _fleetRedPoint.gameObject.SetActive(true);
                return;
            }
        }
        _fleetRedPoint.gameObject.SetActive(false);
    }


    /// <summary>
    /// The dot shows if any of four checks hold: a state mission reward, the daily state-build
    /// count, a country-rank reward, or an office level-up.
    /// </summary>
    void SetStateRedPoint()
    {
        Uinfo info = Uinfo.Instance;

		bool isMission = info.StateMission.HasReward ();
        bool isActionFull = info.DailyAction.GetLeftStateBuildCount() == 11;
        bool isCountryRank = info.CountryRank.HasReward();

		bool isOfficeCanUp = info.Office.CanOfficeLvUp ();

        _stateRedPoint.gameObject.SetActive(isMission || isActionFull || isCountryRank || isOfficeCanUp);

        _stateElection = false;
        // Forces the dot on when a mission reminder is needed, but only once per init or push.
        // After that, only the four checks above decide the dot.
        if (_stateMissionInitOrPush && Uinfo.Instance.StateMission.NeedRemindMission())
        {
            _stateRedPoint.gameObject.SetActive(true);
            _stateMissionInitOrPush = false;
        }

        if (_stateElection)
        {
            ElectionInfo electionInfo = Uinfo.Instance.Election;
            electionInfo.Refresh(data =>
            {
                if (data.step == 1)
                {
                    _stateRedPoint.gameObject.SetActive(true);
                }
                _stateElection = false;
            });
        }

    }
    #endregion

    #region 事件监听
    void InitEvents() {
      
        // The world button is shown only in the City scene and the base button only in the World
        // scene, so exactly one of the two scene-jump buttons is visible after a switch.
        EventCenter.Instance.SceneSwitch.AddListener((from, to) => {
            _btnWorld.gameObject.GetBehaviour<ObjectOnOff>().SetActive( to == "City",1);
            _btnBase.gameObject.GetBehaviour<ObjectOnOff>().SetActive(to == "World", 1);
        });

        // Refreshes the mail dot and plays a UI sound on each new mail.
        EventCenter.Instance.NewMail.AddListener(mail => { RefreshUnreadMailNum(); Game.Instance.AudioManager.PlaySound(AudioType.UI, 21); });
        

        //舰队界面红点
        EventCenter.Instance.ChangeFleetAtk.AddListener(SetFleetRedPointDirty);
        EventCenter.Instance.ShipLvChanged.AddListener(SetFleetRedPointDirty);
        EventCenter.Instance.ShipStarLvChanged.AddListener(SetFleetRedPointDirty);
        EventCenter.Instance.ShipEquipUpgrade.AddListener(slot => SetFleetRedPointDirty());
        EventCenter.Instance.UpdateResInfo.AddListener(info => SetFleetRedPointDirty());
        EventCenter.Instance.UpdatePlayerItem.AddListener(SetFleetRedPointDirty);
        EventCenter.Instance.TechCloneUpdate.AddListener(SetFleetRedPointDirty);
        EventCenter.Instance.ShipNewEquip.AddListener(x => SetFleetRedPointDirty());

        // Recomputes the tech-clone display for every used ship before the fleet dot is marked
        // dirty, so the next refresh sees the new ship's effect on clone unlocks.
        EventCenter.Instance.AddNewShip.AddListener(id =>
        {
            foreach (var ship in Uinfo.Instance.ShipYard.UsedShips)
            {
                Uinfo.Instance.ShipYard.RefreshShowTechClone(ship.ship_id);
            }
            SetFleetRedPointDirty();
        });

		EventCenter.Instance.RefreshStateMissionState.AddListener (SetStateRedPoint);
		EventCenter.Instance.UpdatePlayerOffice.AddListener (SetStateRedPoint);
		EventCenter.Instance.RefreshStateReward.AddListener (SetStateRedPoint);
		EventCenter.Instance.OfficeCanLvUp.AddListener (SetStateRedPoint);

        EventCenter.Instance.Push.AddListener((opcade, data) =>
        {
            if (opcade == 2060) //势力任务
            {
                _stateMissionInitOrPush = true;
                SetStateRedPoint();
            }
        });

        // Runs deferred fleet refreshes that were held back while a full-screen dialog blocked
        // them. The same check is repeated on DialogClose.
        EventCenter.Instance.SceneSwitch.AddListener((oldScene, newScene) =>
        {
            if (!DialogManager.HasFullScreenDialogShow() && _needToRefreshFleetRedPoint) {
                RefreshUpgradeFleet();
            }
        });

        EventCenter.Instance.DialogClose.AddListener(dialog =>
        {
            if (!DialogManager.HasFullScreenDialogShow() && _needToRefreshFleetRedPoint)
            {
                RefreshUpgradeFleet();
            }
        });

		EventCenter.Instance.NewMailRead.AddListener (RefreshUnreadMailNum);

		// Stores the new level before asking which icons it unlocks. Each unlocked id that maps to
		// an object is switched on, then gets an unlock effect (except ids 16, 17 and 28: the chat
		// bar and the two scene buttons) and its extra UI toggles. The buttons are laid out once
		// after the loop.
		EventCenter.Instance.PlayerLvUp.AddListener(()=> {
			Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
			var unlockList = Cfg.IconOpen.CheckUnlockIconByLv();
			for(int i=0;i<unlockList.Count;i++){
				int btnId = unlockList[i];
				var btnGo = FindBtnById(btnId);
				if (btnGo != null) {
					btnGo.gameObject.GetBehaviour<ObjectOnOff>().SetActive(true, 0);
					if(btnId != 16 && btnId != 17 && btnId != 28)
					new MainMenuBtnUnlockEffect(FindBtnById (btnId).transform);
					CheckUIOpen(btnId, true);
				}
			}
			SetButtonPosition();
		});

		// Only missions of type 0 advance icon unlocks. The mission's show sequence becomes the
		// current progress point, and newly unlocked icons are handled the same way as on
		// level-up.
		EventCenter.Instance.MissionGotReward.AddListener((mid) => {
			if(Cfg.Mission.GetMissionType(mid) == 0)
			{  
                Cfg.IconOpen.CurrentMissionSeq = Mission.GetMissionShowSeq(mid);

                var unlockList = Cfg.IconOpen.CheckUnlockIconByMid(); 
				for(int i=0;i<unlockList.Count;i++){        
					int btnId = unlockList[i];
					var btnGo = FindBtnById(btnId);
					if (btnGo != null) {
						btnGo.gameObject.GetBehaviour<ObjectOnOff>().SetActive(true, 0);
						if(btnId != 16 && btnId != 17 && btnId != 28)
						new MainMenuBtnUnlockEffect(FindBtnById (btnId).transform);
						CheckUIOpen(btnId, true);
					}
				}
				SetButtonPosition();
			}
		});

    }
    /// <summary>
    /// Recomputes all unlocks and then applies the area-4 icons. CheckUIOpen runs even when an id
    /// has no button, so the chat and background toggles still follow the unlock state.
    /// </summary>
    void InitCheckButtonOpen() {
        IconOpen.CheckAllUnlockIcons();

        GameObject gob;
        foreach (cfg_icon_open icon in Cfg.IconOpen.Data.Values)
        { 
            if(icon.area == 4)
            {
                gob = FindBtnById(icon.id);
                if (gob != null)
                { 
                    gob.GetBehaviour<ObjectOnOff>().SetActive(IconOpen.IsUnlock(icon.id), 0);
                }
                CheckUIOpen(icon.id, IconOpen.IsUnlock(icon.id));
            }
        }
        SetButtonPosition();
    }
    /// <summary>
    /// Walks _buttonIndex in order and places only the active buttons. With all eight active, the
    /// first five sit on the main row at x -98, 0, 98, 348 and 446 with a centre pivot. The next
    /// three go into the second panel at x -198, -66 and 66, with a top pivot and y set to half
    /// their height, and they also enable the expand button.
    /// </summary>
    void SetButtonPosition() {
        int localIndex = 0;
        int localPosition = 0;
        _2ndBtns.Clear();
        for (int i=0;i<_buttonIndex.Length;i++)
        {
            if (_buttonIndex[i].GetBehaviour<ObjectOnOff>().Value)
	        {
                RectTransform rect = _buttonIndex[i].GetComponent<RectTransform>();
                if (localIndex < 5)
                {
                    localPosition = _btnLocalPos_x[Mathf.Min(_btnLocalPos_x.Length-1,localIndex)];
                    rect.SetParent(_buttonRoot_main.GetComponent<RectTransform>(), false);
                    rect.pivot = new Vector2(0.5f, 0.5f);
                    rect.anchoredPosition3D = new Vector3(localPosition, 0, 0);
                }
                else {
                    // The clamp keeps the index within the five entries. With at most eight
                    // buttons in _buttonIndex, localIndex - 5 never goes past 2.
                    localPosition = _btnLocalPos_x_2nd[Mathf.Min(_btnLocalPos_x.Length - 1, localIndex - 5)];
					rect.SetParent(_buttonRoot_2nd.GetComponent<RectTransform>(), false);
                    rect.pivot = new Vector2(0.5f, 1);
                    rect.anchoredPosition3D = new Vector3(localPosition, rect.sizeDelta.y / 2, 0);
                    _btnShow2nd.gameObject.SetActive(true);
                    _2ndBtns.Add(_buttonIndex[i].transform);
                }
                localIndex++;
	        }
        }
    }

    /// <summary>
    /// Id 17 also toggles the button backgrounds and the world-button background, and id 16 toggles
    /// the chat bar itself.
    /// </summary>
    void CheckUIOpen(int _btnId, bool _open) {
        switch (_btnId) {
            case 17:
                _buttonBgs.SetActive(_open);
                _buttonWorldBg.SetActive(_open);
                break;
            case 16:
                _worldChat.gameObject.SetActive(_open);
                break;
        }

        // Reassigns the layout order on every call. From here on Bag comes third and Task sixth,
        // which changes the positions SetButtonPosition assigns.
        _buttonIndex = new[] { _btnFleet.gameObject, _btnStages.gameObject, _btnBag.gameObject, _btnMail.gameObject, _btnState.gameObject,
        _btnTask.gameObject, _btnRank.gameObject, _btnSetting.gameObject };
    }

    /// <summary>
    /// Maps icon-config ids to menu objects. Any other id returns null, and the unlock loops skip
    /// those ids.
    /// </summary>
    public GameObject FindBtnById(int btnId){
        switch (btnId) {
            case 16:
                return _worldChat.gameObject;
            case 17:
                return _btnWorld.gameObject;
            case 28:
                return _btnBase.gameObject;
            case 18:
                return _btnFleet.gameObject;
            case 19:
                return _btnTask.gameObject;
            case 20:
                return _btnMail.gameObject;
            case 21:
                return _btnBag.gameObject;
            case 22:
                return _btnSetting.gameObject;
            case 23:
                return _btnRank.gameObject;
            case 24:
                return _btnState.gameObject;
            case 31:
                return _btnStages.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Showing the panel hides the expand button and shows the collapse button; hiding does the
    /// reverse. Other handlers therefore use the collapse button's activeSelf to tell whether the
    /// panel is open.
    /// </summary>
    void Set2ndButtonPanel(bool x = true) {
        _panel2nd.SetActive(x);
        _btnShow2nd.gameObject.SetActive(!x);
        _btnHide2nd.gameObject.SetActive(x);

        if(x){
            var offset = 0f;
            float durTime = 0.2f;
            // DOKill stops earlier tweens so repeated opens don't stack. Each button starts flat
            // in Y, and DOScaleX to its current value of 1 acts as a delay before Y grows over 0.2
            // seconds. The delay rises by 0.05 seconds per button, so the first three start at 0,
            // 0.05 and 0.1.
            foreach (Transform bt in _2ndBtns){
                bt.DOKill();
                bt.localScale = new Vector3(1, 0, 1);
                bt.DOScaleX(1, offset).OnComplete(() => bt.DOScaleY(1, durTime));
                offset += 0.25f * durTime;
            }
        }
    }

    void InitButtons() {
        _buttonIndex = new[] { _btnFleet.gameObject, _btnStages.gameObject, _btnTask.gameObject, _btnMail.gameObject, _btnState.gameObject, _btnBag.gameObject, _btnRank.gameObject,
        _btnSetting.gameObject};

        _btnShow2nd.onClick.AddListener(() => { Set2ndButtonPanel(true);  });

        _btnHide2nd.onClick.AddListener(() => { Set2ndButtonPanel(false);  });

        _btnBag.onClick.AddListener(() =>
        {
            // Bag, Setting and Rank live in the second panel, so it is collapsed before their
            // dialogs open.
            if (_btnHide2nd.gameObject.activeSelf) Set2ndButtonPanel(false);
            DialogManager.Show<_D_Bag>().OnShow(0);
        });

        _btnSetting.onClick.AddListener(() =>
        {
            if (_btnHide2nd.gameObject.activeSelf) Set2ndButtonPanel(false);
            DialogManager.Show<_D_Setting>();
        });

        _btnRank.onClick.AddListener(() =>
        {
            if (_btnHide2nd.gameObject.activeSelf) Set2ndButtonPanel(false);
            DialogManager.Show<_D_Rank>().OnShow();
        });

        _btnFleet.onClick.AddListener(() =>
        {
            var dialog = DialogManager.Show<_D_Fleet>();
            dialog.OnShow(-1);
        });

        _btnTask.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Mission>().OnShow();
        });

        _btnWorld.onClick.AddListener(() => {

            // Hides any highlight on the scene button before switching scenes.
            RemoveEffectFromSpaceBaseBtn(1);

            _GameSceneManager.Instance.SwitchScene("World");
        });

         _btnBase.onClick.AddListener(() => {

             RemoveEffectFromSpaceBaseBtn(2);

             _GameSceneManager.Instance.SwitchScene("City");
         });

        _btnState.onClick.AddListener(() =>
        {
            // Below player level 40 the state dialog is not opened and an alert is shown instead.
            if (Uinfo.Instance.Player.Info.ulevel < 40)
            {
                Alert.Ok(Lang.Get("指挥官等级40级才可进入!"));
                return;
            }
            DialogManager.Show<_D_Country>().OnShow();
        });

        _btnMail.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Email>().OnShow();
        });

        _btnStages.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Stages>().OnShow(-1);
        });
    }

    /// <summary>
    /// Type 1 targets the world button and type 2 the base button. An existing effect found on that
    /// transform is re-shown; otherwise a new one is created. Any other type does nothing.
    /// </summary>
    public void AddEffectToSpaceBaseBtn(int type) {
        

        if (type == 1)
        {

            var effect = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(_btnWorld.transform);
            if (effect != null)
            {
                effect.ShowEffect();
            }
            else
            {
                new EffectSpaceBaseBtnClickable(_btnWorld.transform, 28);
            }
        }
        else if (type == 2)
        {
            var effect = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(_btnBase.transform);
            if (effect != null)
            {
                effect.ShowEffect();
            }
            else
            {
                new EffectSpaceBaseBtnClickable(_btnBase.transform, 17);
            }
        }

    }

    /// <summary>
    /// Only hides an existing effect and never creates one, so calling it with no highlight present
    /// has no effect.
    /// </summary>
    void RemoveEffectFromSpaceBaseBtn(int type) {
        

        if (type == 1)
        {
            var effect = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(_btnWorld.transform);
            if (effect != null)
            {
                effect.HideEffect();
            }
        }
        else if (type == 2) {
            var effect = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(_btnBase.transform);
            if (effect != null)
            {
                effect.HideEffect();
            }
        }
    }

    /// <summary>
    /// btnTag is a FindBtnById id. Objects without a Button component are skipped. An effect
    /// already on the button is re-shown instead of duplicated.
    /// </summary>
    public void AddEffectToListBtn(int btnTag)
    {
        var go = FindBtnById(btnTag);
        var btn = go.GetComponent<Button>();
        if (btn == null)
        {
            return;
        }
        var effect = EffectManager.FindEffectByTransform<EffectMainMenuBtnClickable>(btn.transform);
        if (effect != null)
        {
            effect.ShowEffect();
        }
        else
        {
            new EffectMainMenuBtnClickable(btn.transform, btnTag);
        }
    }

    /// <summary>
    /// Hides the effect on the tagged button only if one already exists; unlike the add method, it
    /// creates nothing.
    /// </summary>
    public void RemoveEffectFromListBtn(int btnTag)
    {
        var go = FindBtnById(btnTag);
        var btn = go.GetComponent<Button>();
        if (btn == null)
        {
            return;
        }
        var effect = EffectManager.FindEffectByTransform<EffectMainMenuBtnClickable>(btn.transform);
        if (effect != null)
        {
            effect.HideEffect();
        }
    }
    #endregion
}
