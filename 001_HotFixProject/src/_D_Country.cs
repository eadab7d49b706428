/*
 * Drives the full-screen country screen. It shows the player's rank, honor and office, and the
 * state's level, experience, notice and leader. It also shows red-point hints on the feature
 * buttons and a rotating banner of unclaimed state missions. InitRef must run before OnCreate,
 * which wires the buttons, global events and a per-second timer that advances the banner on every
 * tenth tick. OnShow fills the player data, then reuses or creates Uinfo.Instance.State, and
 * Refresh fills the state fields once that data is ready. Push opcodes 2060 and 2064 reload
 * mission and state data, and when the oversea flag is set the notice can be toggled between its
 * original text and a translation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 国家界面
/// </summary>
public class _D_Country : Dialog
{
	override public bool IsFullScreen ()
	{
		return true;
	}

	private Button _btnRankList;
	private Button _btnBuild;
	private Button _btnOffice;
	private Button _btnStateMission;	//势力任务
	private Button _btnPlanets;			//星球

	/// <summary>
	/// Slots by index are 0 build, 1 office, 2 rank list, 3 warehouse, 4 state mission and 5
	/// planets. The methods below address them by these positions, so reordering the array breaks
	/// them.
	/// </summary>
	private GameObject[] _redPoint;
	
	//玩家信息
	private Text _textCountryLv;		//国家等级
	private Text _textHornor;			//功勋
	private Text _textPlayerRank;		//排名
	private Text _textMilitary;			//军衔
	private Text _textOffice;			//职务
	private Text _textExp;				//经验
	private Slider _sliderExp;
	
	private Text _textStateName;		//国家名字
	private Text _textStateNotice;		//国家通告
	private InputField _inputStateNotice;	//通告
	private Button _changeNotic;			//修改通告按钮
	private Text _textStateLeader;		//国家领导
	private Image _imgState;			//国家图标

	private Button _promotionBtn;			//晋升按钮		
	private Text _textMilitaryPlus;			//军衔加成
	private GameObject _officeLvUpEffect;	//军衔升级特效

	protected override void InitRef()
	{ 
		_btnRankList = UguiExtension.FindButton (transform, "Button/BtnRankList", true);
		_btnBuild = UguiExtension.FindButton (transform, "Button/BtnBuild", true);
		_btnOffice = UguiExtension.FindButton (transform, "Button/BtnOffice", true);
		_btnStateMission = UguiExtension.FindButton(transform, "Button/BtnStateMission", true);
		_btnPlanets = UguiExtension.FindButton (transform, "Button/BtnPlanets", true);

		_redPoint = new GameObject[6] {
			transform.Find ("Button/BtnBuild/RedPoint").gameObject,
			transform.Find ("Button/BtnOffice/RedPoint").gameObject,
			transform.Find ("Button/BtnRankList/RedPoint").gameObject,
			transform.Find ("Button/BtnWareHouse/RedPoint").gameObject,
			transform.Find ("Button/BtnStateMission/RedPoint").gameObject,	// 势力任务红点
			transform.Find ("Button/BtnPlanets/RedPoint").gameObject		// 星球活动
		};
		
		_textCountryLv = UguiExtension.FindText (transform, "Icon/EXP/TextLv", true);
		_textMilitaryPlus = UguiExtension.FindText (transform,"UserInf/Text_MilitaryPlus",true);
		_textHornor = UguiExtension.FindText (transform, "UserInf/Text_Honor", true);
		_textPlayerRank = UguiExtension.FindText (transform, "UserInf/Text_Rank", true);
		_textMilitary = UguiExtension.FindText (transform, "UserInf/Text_Military", true);
		_textOffice = UguiExtension.FindText (transform, "UserInf/Text_Office", true);
		_textExp = UguiExtension.FindText (transform, "Icon/EXP/Slider/TextExp", true);
		_sliderExp = UguiExtension.Find<Slider> (transform, "Icon/EXP/Slider", true);
		_textStateName = UguiExtension.FindText (transform, "Title_Main/Text_Title", true);
		_textStateNotice = UguiExtension.FindText (transform, "Notice/Text", true);
		_textStateLeader = UguiExtension.FindText (transform, "Notice/Leader", true);
		_inputStateNotice = UguiExtension.Find<InputField> (transform, "Notice/TextDesc", true);
		_changeNotic = UguiExtension.FindButton (transform, "Notice/Button",true);
		_imgState = UguiExtension.Find<Image> (transform, "Icon/Image", true);

		_promotionBtn =UguiExtension.FindButton (transform, "UserInf/Button", true);
		_officeLvUpEffect = transform.Find ("UserInf/RedPoint").gameObject;
		//势力任务
		_btnGetStateMissionReward = UguiExtension.Find<Button>(transform, "Button/inf", true);
		_textStateMissionInfo = UguiExtension.Find<Text>(transform, "Button/inf/Text", true);
		_stateMission = transform.Find("Button/inf").gameObject;
		_stateMissionEffect = transform.Find("Button/PFB_re_mission_fin2").gameObject;
		//翻译
		_transBtn = UguiExtension.Find<Button>(transform, "Notice/Btn_translate", true);
		_transNote = UguiExtension.Find<Text>(transform, "Notice/Text_country", true);

		// All hints start hidden until a refresh method decides otherwise.
		foreach (var item in _redPoint) {
			item.SetActive (false);
		}
	}

	//是否开启翻译功能
	private bool _enableTrans;
	//显示势力任务index
	private int _index;

	private List<P_StateMission> _stateMissions = new List<P_StateMission>();

	protected override void OnCreate()
	{
		// _enableTrans and _langCode are read only here, so a language change after creation is
		// not picked up until the dialog is created again.
		_enableTrans = GlobalUtils.GetIsOversea();
		_langCode = LangManager.GetCurrentLangCode();
		// Both flags arm one-shot red-point updates. SetStateMissionEffect and the election
		// callback each act once, then clear their flag.
		_stateMissionInitOrPush = true;
		_stateElection = true;
		_ts = 0;
		_index = 0;
		InitUI ();
		InitButtons();
		InitEvents();
		// The mission list must be filled before LoopStateMission runs, otherwise the banner is
		// hidden as empty.
		SetMissionInfo();	//势力任务初始化
		LoopStateMission();
		helpType = HelpType.UnionBuild;
	}

	private void InitEvents()
	{
		EventCenter.Instance.UpdateStateBuild.AddListener (RefreshStateBuildInfo);
		EventCenter.Instance.UpdatePlayerHonor.AddListener (RefreshPlayerInfo);
		// Only the office-rank line is refreshed here, not the rest of RefreshPlayerInfo.
		EventCenter.Instance.UpdatePlayerOffice.AddListener(()=>{
			//军衔
			_textMilitary.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>",Lang.Get("我的军衔"),Cfg.Office.GetOfficeName(Uinfo.Instance.Player.Info.uoffice_lv));
		});
		// SetStateMissionEffect does nothing here unless OnCreate or a push has re-armed
		// _stateMissionInitOrPush. The mission list and banner are rebuilt either way.
		EventCenter.Instance.RefreshStateMissionState.AddListener(() => {
			SetStateMissionEffect();
			SetMissionInfo();
			LoopStateMission();
		});	//势力任务数据更新
		EventCenter.Instance.ElectionUpdate.AddListener(RefreshPlayerInfo);	// 总统选举
		EventCenter.Instance.RefreshStateReward.AddListener(RefreshStateRewardEffect);
		EventCenter.Instance.OfficeCanLvUp.AddListener(CheckOfficeCanLvUp);
		EventCenter.Instance.Push.AddListener ((opcade, data) => {
			// Opcode 2060 reloads mission data, then re-arms the mission hint and rebuilds the
			// banner once the reload completes.
			if (opcade == 2060) {
				Uinfo.Instance.StateMission.Refresh(()=> {
					_stateMissionInitOrPush = true;
					SetMissionInfo();
					SetStateMissionEffect();
					LoopStateMission();
				});
			}
			if(opcade == 2064)
			{
				// Opcode 2064 discards the cached state object and builds a new one, calling
				// Refresh when its data arrives.
				Uinfo.Instance.State = new StateInfo();
				Uinfo.Instance.State.Refresh(Refresh);
			}
		});

		//势力任务轮播
		TimeManager.Instance.TimePassSecond += delegate(long ts) {
			// Each TimePassSecond call increments _ts. On the tenth call it resets to 0 and the
			// banner moves to the next mission.
			_ts++;
			if (_ts >= 10) {
				_ts = 0;
				LoopStateMission();
			}
		};
		
	}

	private void InitButtons()
	{
		_btnStateMission.onClick.AddListener(() => {
			DialogManager.Show<_D_StateMission>().OnShow();
		});
		//排名
		_btnRankList.onClick.AddListener (() => {
			DialogManager.Show<_D_Top_Country_Rank> ().OnShow ();
		});
		//国家建设
		_btnBuild.onClick.AddListener (() => {
			DialogManager.Show<_D_Top_CountryBuild> ().OnShow ();
		});

		_btnOffice.onClick.AddListener (() => {
			// Marks the election dialog as opened before showing the office list.
			if(!Uinfo.Instance.Election.DialogHasOpend)
			{
				Uinfo.Instance.Election.DialogHasOpend = true;
			}
			DialogManager.Show<_D_Top_Country_Official> ().OnShow ();
		});

		_btnPlanets.onClick.AddListener(() => {
			DialogManager.Show<_D_StatePlanets>().OnShow();
		});

		_promotionBtn.onClick.AddListener (()=>{
			DialogManager.Show<_Dialog_MilitaryRank>().OnShow ();
		});
		_changeNotic.onClick.AddListener (()=>{
			DialogManager.Show<_D_ChangeNotice> ().OnShow(Refresh);
		});
		// The banner opens the same mission dialog as the mission button.
		_btnGetStateMissionReward.onClick.SetListener(() => {
			DialogManager.Show<_D_StateMission>().OnShow();
		});
		// 州国家信息翻译
		_transBtn.onClick.AddListener(() => {
			SetStateNotice();
		});
	}

	private void InitUI()
	{	
		// Name and icon come from the player's own ustate, not from the fetched state info. The
		// leader label shows only the title until Refresh adds a name.
		int locationId = Uinfo.Instance.Player.Info.ustate;
		string stateName = GameText.GetStateName(locationId);
		_textStateName.text = stateName;
		_textStateNotice.text = string.Format(Lang.Get("{0}公告"), stateName);
		_textStateLeader.text = string.Format("[{0}]",Lang.Get("总司令"));
		_imgState.sprite = SpriteConfig.GetStateIcon(locationId);
	}

	/// <summary>
	/// 开启翻译功能，显示翻译部分
	/// </summary>
	private void SetTransGameObj()
	{
		// Every show starts in original-text mode. The translate button and the language note are
		// visible only when _enableTrans is set.
		_rawText = true;
		_transBtn.gameObject.SetActive(_enableTrans);
		_transNote.gameObject.SetActive(_enableTrans);
		if (_enableTrans)
		{
			_transNote.text = Lang.Get("原文");
		}
	}

	public void OnShow()
	{
		//开启翻译
		SetTransGameObj();
		//国家信息
		RefreshPlayerInfo ();
		RefreshStateRewardEffect ();
		CheckOfficeCanLvUp ();
		//势力任务
		SetStateMissionEffect();
		// A null State means no data has been fetched yet, so Refresh is deferred to the fetch
		// callback instead of reading a missing Info.
		if (Uinfo.Instance.State == null) {
			Uinfo.Instance.State = new StateInfo ();
			Uinfo.Instance.State.Refresh (Refresh);
		} else {
			Refresh ();
		}
	}

	//刷新玩家信息
	public void RefreshPlayerInfo()
	{
		//军衔
		_textMilitary.text = string.Format("{0}：<Color=#00FFCCFF>{1}</Color>",Lang.Get("我的军衔"),Cfg.Office.GetOfficeName(Uinfo.Instance.Player.Info.uoffice_lv));
		// 职位
		_textOffice.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>", Lang.Get("我的官职"),Constans.ChiefName[Uinfo.Instance.Player.Info.uchief]);
        //功勋
        _textHornor.text = string.Format("{0}：<Color=#00CCFFFF>{1}</Color>",Lang.Get("我的功勋"),GLobal.NumFormat_2(Uinfo.Instance.Player.Info.uface));
		//军衔加成
		cfg_lv_office officeData = Cfg.Office.GetOfficeData(Uinfo.Instance.Player.Info.uoffice_lv);
		// office_desc becomes part of the format string, so a {0} placeholder inside it is filled
		// with att_mod.
		_textMilitaryPlus.text = string.Format(Lang.Get("军衔加成：")+"<Color=#ffcc00FF>"+officeData.office_desc+"</Color>",officeData.att_mod);


		//红点 - 国家建设领取了奖励，队列为空
		_redPoint[0].SetActive(Uinfo.Instance.DailyAction.GetLeftStateBuildCount() == 11);
		//总统选举
		Uinfo.Instance.Election.Refresh((P_Election obj) => {
			// The election hint shows only in the first callback after OnCreate, and only when the
			// election is at step 1. Every later callback, including those triggered by
			// ElectionUpdate, hides it.
			var go = _redPoint[1];
			if (_stateElection) {
				go.SetActive (obj.step == 1 && _stateElection);
				_stateElection = false;
			} else {
				go.SetActive(false);
			}
		});
		//修改通告按钮
		_changeNotic.gameObject.SetActive (Uinfo.Instance.Player.Info.uchief == (int)eStateType.ST_Emperor);

	}

	//势力任务红点（初始化/推送时刷新）
	private bool _stateMissionInitOrPush;
	//统帅战选举红点
	private bool _stateElection;

	private void SetMissionInfo()
	{
		// Rebuilds the banner list from the daily missions, keeping only those whose reward is
		// unclaimed (get_reward == 0), whether finished or not.
		_stateMissions.Clear();
		List<P_StateMission> datas = Uinfo.Instance.StateMission.GetDailyMission();
		foreach (var i in datas) {
			if (i.get_reward == 0)
			{
				_stateMissions.Add(i);
			}
		}
	}
	
	//势力任务（计时器循环）
	private float _ts;

	//势力任务红点
	private GameObject _stateMissionEffect;

	private GameObject _stateMission;
	private Text _textStateMissionInfo;
	private Button _btnGetStateMissionReward;

	/// <summary>
	/// Shows one mission in the banner and advances _index for the next tick. A finished, unclaimed
	/// mission overrides the rotation, because the scan moves _index to the first such mission on
	/// each call, so it stays pinned. Example: with three unfinished missions, successive calls
	/// show 0, 1, 2, 0. If mission 1 is finished, every call shows 1.
	/// </summary>
	private void LoopStateMission()
	{
		int count = _stateMissions.Count;
		// With nothing unclaimed, both the banner and its effect are hidden.
		if (count <= 0) {
			_stateMissionEffect.SetActive(false);
			_stateMission.SetActive(false);
			return;
		}
		
		// The list may have shrunk since the last call, so _index is clamped before use.
		if (_index >= count) {
			_index = 0;
		}
		for (int i = 0; i < _stateMissions.Count; i++) {
			if (_stateMissions[i].finished == 1 && _stateMissions[i].get_reward == 0) {
				_index = i;
				break;
			}
		}

		_stateMission.SetActive(true);
		cfg_state_mission missionData = Cfg.StateMission.GetData(_stateMissions[_index].tid);
		_textStateMissionInfo.text = string.Format("<Color=#00ccffff>[" + Lang.Get("势力任务") + "]</Color> :  " + Lang.Get(missionData.mission_desc));
		// Progress such as (3/5) is appended only for missions with a positive need_count.
		if (missionData.need_count > 0)
		{
			_textStateMissionInfo.text += ("   (<Color=#00ff00>" + _stateMissions[_index].do_number + "</Color>/" + missionData.need_count + ")");
		}
		bool canGet = (_stateMissions[_index].finished == 1 && _stateMissions[_index].get_reward == 0);
		_stateMissionEffect.SetActive(canGet);
		_index++;
		if (_index >= count)
		{
			_index = 0;
		}
	}

	//军衔红点
	public void CheckOfficeCanLvUp()
	{
		var hh = Uinfo.Instance.Office.CanOfficeLvUp();
		_officeLvUpEffect.SetActive (hh);
	}
	
	//势力任务红点
	public void SetStateMissionEffect()
	{
		// Applies the mission hint once per arming by OnCreate or push 2060. Other calls leave it
		// unchanged.
		if (_stateMissionInitOrPush) {
			_redPoint[4].SetActive(Uinfo.Instance.StateMission.NeedRemindMission());
			_stateMissionInitOrPush = false;
		}
	}
	
	//国家排名奖励
	public void RefreshStateRewardEffect()
	{
		var hh = Uinfo.Instance.CountryRank.HasReward ();
		_redPoint[2].SetActive (hh);
	}

	public void Refresh()
	{
		// Reads State.Info directly, so it must run after the state data has been fetched.
		P_State state = Uinfo.Instance.State.Info;
		RefreshStateBuildInfo ();
					//国家排名
		_textPlayerRank.text = string.Format("{0}：<Color=#FFFFFFFF>{1}</Color>",Lang.Get("我的排名"),state.state_rank);	

		//国家通知
		_inputStateNotice.text = state.state_desc;

		//国家领导
		if (!string.IsNullOrEmpty(state.auth_name)) {
			// An empty auth_name hides the leader line entirely.
			_textStateLeader.gameObject.SetActive (true);
			_textStateLeader.text = string.Format ("[{0}]<Color=#00FFCCFF>{1}</Color>",Lang.Get("总司令"), state.auth_name);
		} else {
			_textStateLeader.gameObject.SetActive(false);
		}
	}

	private void RefreshStateBuildInfo()
	{
		P_State state = Uinfo.Instance.State.Info;
		int lvNow = state.state_lv;
		_textCountryLv.text = Lang.Get ("Lv.") + lvNow;
		int needExp = Cfg.State.GetLvUpNeedExp(lvNow);
		// A needExp of 0 is treated as no further level, so the text shows ∞ and the slider is
		// full. Otherwise, for example with 300 exp of 1200 needed, the text reads 300/1200 and
		// the slider sits at 0.25.
		if (needExp != 0)
		{
			_textExp.text = state.state_exp + "/" + needExp;
			_sliderExp.normalizedValue = state.state_exp/(float)needExp;
		}
		else{
			_textExp.text = state.state_exp + "/∞";
			_sliderExp.normalizedValue = 1f;
		}
	}

	//**************翻译**************

	private bool _rawText;
	/// <summary>
	/// _rawText is true while the notice shows its original text. _translating blocks toggling
	/// while a request is outstanding.
	/// </summary>
	private bool _translating;
	private Button _transBtn;
	private Text _transNote;
	private string _langCode;

	private void TransStateNotice()
	{
		_translating = true;
		StartTranslateAnim();
		// A null result only clears _translating. Otherwise the result is applied only if the view
		// is still in translated mode, since OnShow resets _rawText to true.
		Uinfo.Instance.State.TranslateStateInfo(Uinfo.Instance.State.Info.state_desc, _langCode, transMsg =>
		{
			if (transMsg == null)
			{
				_translating = false;
				return;
			}
			if (!_rawText)
			{
				_translating = false;
				_inputStateNotice.text = transMsg.trans;
				if (!string.IsNullOrEmpty(transMsg.source))
				{
					// The note names the detected source language, falling back to a generic
					// auto-translation label.
					_transNote.text = Cfg.Lang.GetName(transMsg.source);
				}
				else
				{
					_transNote.text = string.Format(Lang.Get("自动翻译"));
				}
				StopTranslateAnim();
			}
		});
	}

	private void SetStateNotice()
	{
		// Clicks during a pending translation are ignored. From original mode a click requests a
		// translation. From translated mode it restores state_desc without a request.
		if (_translating)
		{
			return;
		}
		if (_rawText)
		{
			_rawText = !_rawText;
			TransStateNotice();
		}
		else
		{
			_rawText = !_rawText;
			_inputStateNotice.text = Uinfo.Instance.State.Info.state_desc;
			_transNote.text = Lang.Get("原文");
		}
	}

	private Tween _tween;

	// 开启加载图标
	private void StartTranslateAnim()
	{
		// Spins the button two full turns over 5 seconds as a loading indicator. FastBeyond360
		// keeps the full -720 degrees instead of taking the shortest path, and completion resets
		// the rotation.
		_tween = _transBtn.transform.DOLocalRotate(new Vector3(0, 0, -720), 5, RotateMode.FastBeyond360)
			.OnComplete(() =>
			{
				_transBtn.transform.localEulerAngles = Vector3.zero;
			});
	}

	// 关闭加载图标
	private void StopTranslateAnim()
	{
		if (_tween != null && _tween.IsPlaying())
		{
			// Complete(true) jumps to the end and runs OnComplete, so the button snaps back to
			// zero rotation.
			_tween.Complete(true);
		}
	}
}
