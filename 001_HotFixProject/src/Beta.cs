/*
 * Builds several game UI pieces: three radar shop tabs, one row of a soldier production queue, and
 * the boss node and connecting line of a stage map. The radar and war tabs load item lists from
 * Uinfo.Instance.RadarShop after a server refresh. They sort the items by configured place and
 * then id, and fill a ListView with the item types each tab owns; both redraw when the BuyRadar
 * event fires. The production row turns a slider position into a whole number of minutes, a
 * soldier count and an energy cost, and keeps the energy label current through UpdateResInfo. The
 * boss node picks one of three states from the rebel record and the next rebel id, while the line
 * class places the link between two stage nodes and can animate it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tab for type 1 radar shop items, with an intimacy level bar, a paid manual refresh and a
/// countdown to the next automatic refresh. _needRefresh starts true so the first OnShow asks the
/// server, and it becomes false only inside the refresh callback.
/// </summary>
public class _ShopRadarTab : TabViewBase {

	private Text _txtCount;
	private Text _txtRefreshTime;
	private Button _btnRefresh;
	private Text _txtIntimacy;
	private Slider _sldIntimacyProc;
	private Text _txtIntimacyProcText;
	private ListView _shopList;
	private List<P_RadarShopItem> _infos;
	public  VRadarShop  _shopInfo;
	/// <summary>
	/// Server timestamp of the next automatic refresh, read from the shop after each server
	/// refresh; the countdown shows this value minus TimeManager.ServerTimestamp.
	/// </summary>
	private int _refreshTime;
	private bool _needRefresh;

	public override void OnCreate()
	{
		_txtCount = transform.Find<Text>("Banner_02/TextCount");
		_txtRefreshTime = transform.Find<Text>("Banner_02/TextTime");
		_btnRefresh = transform.Find<Button>("Banner_02/Button");
		_txtIntimacy = transform.Find<Text>("Banner_01/Text_intimacy");
		_sldIntimacyProc = transform.Find<Slider>("Banner_01/Slider");
		_txtIntimacyProcText = transform.Find<Text>("Banner_01/Slider/Text_intimacyProcText");
		var listTran    = transform.Find("Scroll View");
		_shopList       = ListView.Create<_RadarShopItem>(listTran);
		_needRefresh    = true;
		// Runs each second. While the refresh time is at or ahead of server time the label counts
		// down: a refresh at 1000 with server time 940 shows 60 seconds. Once server time passes
		// it, GetShopInfo asks the server again, and its callback replaces _refreshTime.
		TimeManager.Instance.TimePassSecond += ts =>
		{
			if (_refreshTime - TimeManager.ServerTimestamp >= 0)
			{
				_txtRefreshTime.text = Lang.Get("自动刷新倒计时") + "  " + GLobal.TimeFormat(_refreshTime - TimeManager.ServerTimestamp);
			}
			else
			{
				GetShopInfo();
			}
		};
		_btnRefresh.onClick.AddListener(() =>
		{
			// The dialog quotes a cost of 10, and the same 10 is checked below; the alert closes
			// whether or not the check passes.
			var alert = Alert.YesNo(Lang.Get("是否花费{0}氪晶刷新"), 10);
			alert.SetYesCallback(() =>
			{
				var item_gold = new ItemGold(10);
				if (item_gold.CheckWithFalseHandle())
				{
					// ForcedRefresh redraws through RefreshInfo, which keeps the current
					// _refreshTime instead of reading a new one.
					Uinfo.Instance.RadarShop.ForcedRefresh(RefreshInfo);
				}
				alert.Close();
			});                
		});
		// A radar purchase marks the data stale and redraws at once through OnShow.
		EventCenter.Instance.BuyRadar.AddListener(() =>
		{
			_needRefresh = true;
			OnShow();
		});
	}

	public override void OnShow()
	{
		if (_needRefresh)
		{
			GetShopInfo();
		}
	}

	/// <summary>
	/// Redraws from data already held by Uinfo.Instance.RadarShop without a server call, so
	/// GetShopInfo or ForcedRefresh must have filled that data first.
	/// </summary>
	public void RefreshInfo()
	{
		_shopList.Clear();
		_shopInfo                           = Uinfo.Instance.RadarShop.GetVRadarShop();                
		_txtIntimacy.text                   = Lang.Get("亲密度") + " " + Lang.Get("Lv.") +_shopInfo.shop_level;

		var maxExp = Cfg.RadarShopLv.GetExp(_shopInfo.shop_level);
		// The fill fraction is exp over the exp the level needs: 30 of 120 gives 0.25, and the
		// label reads 30/120.
		_sldIntimacyProc.value              = (float)_shopInfo.shop_exp / (float)maxExp;
		_txtIntimacyProcText.text           = _shopInfo.shop_exp + "/" + maxExp;

		_txtCount.text                      = Lang.Get("剩余刷新次数") + "：" + _shopInfo.refresh_times;
		_txtRefreshTime.text                = Lang.Get("自动刷新倒计时") + "  " + GLobal.TimeFormat(_refreshTime - TimeManager.ServerTimestamp);
		_infos                              = Uinfo.Instance.RadarShop.GetShopItems();

		// Orders by configured place ascending and breaks ties by ascending id, so items with the
		// same place keep a fixed order across redraws.
		_infos.Sort((a, b) =>
		{
			var place_a = Cfg.RadarShop.GetPlace(a.id);
			var place_b = Cfg.RadarShop.GetPlace(b.id);
			var id_a = a.id;
			var id_b = b.id;
			if (place_a < place_b)
			{
				return -1;
			}
			if (place_a > place_b)
			{
				return 1;
			}
			return id_a - id_b;
		});
		for (var i = 0; i < _infos.Count; i++)
		{               
			var info = _infos[i];
			// Only type 1 items belong on this tab; _ShopWavTab shows types 2 and 3.
			if (info.type == 1)
			{
				_shopList.AddItem<_RadarShopItem>().Refresh(info);
			}
		}
		// Manual refresh is disabled once no refresh attempts remain.
		_btnRefresh.interactable            = _shopInfo.refresh_times > 0;
	}

	/// <summary>
	/// Refreshes from the server, then stores the shop snapshot and next refresh time before
	/// RefreshInfo runs, so the countdown uses the new time.
	/// </summary>
	public void GetShopInfo()
	{
		Uinfo.Instance.RadarShop.Refresh(() =>
		{
			_needRefresh          = false;
			var shopInfo          = Uinfo.Instance.RadarShop;
			_shopInfo             = shopInfo.GetVRadarShop();
			_refreshTime          = shopInfo.GetRefreshTime();
			RefreshInfo();
		});
	}

	}
/// <summary>
/// Lists every base radar from config in a grid and sizes the scroll content to fit it; each show
/// reads shop data without a server call.
/// </summary>
public class _ShopTechTab : TabViewBase
{
	/// <summary>
	/// Height in UI units given to each grid row of four items.
	/// </summary>
	private const int SpacingY = 220;
	private Text _txtIntimacy;
	private Slider _sldIntimacyProc;
	private Text _txtIntimacyProcText;
	private RectTransform MainContent;
	private ScrollRect scroll;
	private RectTransform content;
	private ListView _list;
	public override void OnCreate()
	{
		_txtIntimacy            = transform.Find<Text>("Main/Banner_01/TextIntimacy");
		_sldIntimacyProc        = transform.Find<Slider>("Main/Banner_01/Slider");
		_txtIntimacyProcText    = transform.Find<Text>("Main/Banner_01/Slider/Text_intimacyProcText");
		scroll                  = transform.Find<ScrollRect>("Main");
		content                 = transform.Find<RectTransform>("Main/Viewport/ContentAll/Content");
		MainContent             = transform.Find<RectTransform>("Main/Viewport/ContentAll");
		_list                   = ListView.Create<_RadarTipItem>(scroll, content);
	}

	public override void OnShow()
	{
		var info = Uinfo.Instance.RadarShop.GetVRadarShop();
		_txtIntimacy.text = Lang.Get("亲密度") + " " + Lang.Get("Lv.") + info.shop_level;

		var maxExp = Cfg.RadarShopLv.GetExp(info.shop_level);
		_sldIntimacyProc.value      = (float)info.shop_exp / (float)maxExp;
		_txtIntimacyProcText.text   = info.shop_exp + "/" + maxExp;

		var baseRadar               = Cfg.RadarShop.GetBaseRadar();
		// Sorted by required shop level, then by id.
		baseRadar.Sort((a, b) =>
		{                          
			return a.shop_level_limit != b.shop_level_limit ? a.shop_level_limit - b.shop_level_limit : a.id - b.id;
		});
		// The list is rebuilt from scratch on every show.
		_list.Clear();
		for (var i = 0; i < baseRadar.Count; i++)
		{
			var itemInfo = _list.AddItem<_RadarTipItem>();
			itemInfo.OnShow(baseRadar[i]);
		}
		var count                   = _list._listItems;
		// The row count is ceil(count / 4) plus one, and the height uses row - 1, so the height
		// equals SpacingY times ceil(count / 4). For example, 9 items give 2 + 1 + 1 = 4 rows and
		// a height of 660, 8 items give 3 rows and 440, and 0 items give a height of 0.
		var row                     = count.Count / 4 + 1 + (count.Count % 4 == 0 ? 0 : 1);
		MainContent.sizeDelta       = new Vector2(0, (SpacingY) * (row - 1));
	}
}
/// <summary>
/// Shows radar shop items of type 2 or 3. Like the radar tab, it reloads from the server only when
/// marked stale, either at creation or by a BuyRadar event.
/// </summary>
public class _ShopWavTab : TabViewBase {

	private ListView _warList;
	private List<P_RadarShopItem> _infos;
	private bool _needRefresh;

	public override void OnCreate()
	{
		var warListTran = transform.Find("Scroll View");
		_warList        = ListView.Create<_RadarShopItem>(warListTran);
		_needRefresh    = true;
		EventCenter.Instance.BuyRadar.AddListener(() =>
		{
			_needRefresh = true;
			OnShow();
		});
	}

	public override void OnShow()
	{
		if (_needRefresh)
		{
			RefreshInfo();
		}
	}

	public void RefreshInfo()
	{
		// The list is cleared and refilled inside the server callback, so the previous rows stay
		// visible until the callback runs.
		Uinfo.Instance.RadarShop.Refresh(() =>
		{
			_needRefresh                = false;
			var shopInfo                = Uinfo.Instance.RadarShop;
			_infos                      = shopInfo.GetShopItems();
			_warList.Clear();
			_infos.Sort((a, b) =>
			{
				var place_a = Cfg.RadarShop.GetPlace(a.id);
				var place_b = Cfg.RadarShop.GetPlace(b.id);
				var id_a = a.id;
				var id_b = b.id;
				if (place_a < place_b)
				{
					return -1;
				}
				if (place_a > place_b)
				{
					return 1;
				}
				return id_a - id_b;
			});
			for (var i = 0; i < _infos.Count; i++)
			{
				var info = _infos[i];
				if (info.type == 2 || info.type == 3)
				{
					_warList.AddItem<_RadarShopItem>().Refresh(info);
				}
			}
		});
	}
	}
/// <summary>
/// Production row for one soldier queue slot. In the use state the slider picks a duration, from
/// which the soldier count and energy cost follow. In the wait state the cancel button withdraws
/// the queued order.
/// </summary>
public class _soldierProduceListItem : ProduceListItem
{
	/// <summary>
	/// Durations are handled in seconds and rounded down to whole steps of 60; MinProduceTime is
	/// also the divisor that turns seconds into minutes.
	/// </summary>
	private const int MinProduceTime = 60;
	private const int ProduceTimeInter = 60;

	/// <summary>
	/// 生产所需能源
	/// </summary>
	[Tooltip("生产所需能源")]  private Text _needEnergy;
	/// <summary>
	/// 征召数量
	/// </summary>
	[Tooltip("征召数量")]       private Text _produceNum;
	/// <summary>
	/// 生产士兵
	/// </summary>
	[Tooltip("生产士兵")] protected Button _produceRobot;
	/// <summary>
	/// 募兵量
	/// </summary>
	[Tooltip("募兵量")]        private Slider _sliderProduce;

	protected Button _btnCancel;

	private Text _needTime;


	/// <summary>
	/// Upper end of the slider range in seconds, read from config by the team's barr_time_lv in
	/// InitUse.
	/// </summary>
	private int MaxProduceTime;

	private float _energyConsume;
	/// <summary>
	/// After RefreshBySlider, _time holds minutes, not seconds; _speed is soldiers per minute and
	/// _num is the resulting soldier count.
	/// </summary>
	private int _time;
	private int _speed;
	private int _num;
	private int needEnergy;
	public override void OnCreate()
	{
		base.OnCreate();
		_needEnergy   = transform.Find<Text>("normal/Text");
		_produceNum   = transform.Find<Text>("normal/Nub/Text");
		_produceRobot = transform.Find<Button>("normal/Btn_02");
		_sliderProduce= transform.Find<Slider>("normal/Slider");
		_needTime     = transform.Find<Text>("normal/TextNeedTime");
		_btnCancel = transform.Find<Button>("Busy/BtnCancel");
	}

	protected override string GetProductionName(P_ProduceItem info)
	{
		return Lang.Get("士兵");
	}

	public override void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
	{
		base.Refresh(produceList, info);
		ExposedUI.Expose(new S_SolderEmployHarvestBtn(_btnHarvest));
		ExposedUI.Expose(new S_SolderEmployBtn(_produceRobot));
		// Cancel is shown only for an entry still waiting in the queue.
		_btnCancel.gameObject.SetActive(info.used == ProduceState.Wait);
		// Listeners are rebound on each Refresh because rows are reused for different entries.
		InitButton();
	}

	/// <summary>
	/// Sets the row up for choosing a new order; it needs _info from an earlier Refresh for the
	/// building position.
	/// </summary>
	public void InitUse()
	{
		_soldierProduce         = Uinfo.Instance.Produce.GetProduceTeam(_info.building_pos) as SoldierProduceInfo;
		var lv                  = Uinfo.Instance.Building.GetBuildingLv(_info.building_pos);
		MaxProduceTime          = Cfg.RobotFactoryUpgrade.GetMaxProduceTime(_soldierProduce.barr_time_lv);
		var robotFactory        = Cfg.RobotFactory.GetData(lv);
		// Speed is the factory level's base rate times the soldier speed buff, rounded up: 10
		// times 1.25 gives 12.5, which becomes 13.
		_speed                  = (int)Mathf.Ceil(robotFactory.barr_speed * MainContext.Instance.GetModule<BuffInfo>().GetSoldierProduceSpeedBuff());
		_energyConsume          = Cfg.Soldier.EnergyCost;
		// The slider starts at its maximum, so the default order is the longest one allowed.
		_sliderProduce.normalizedValue = 1.0f;
		_slider.interactable    = robotFactory.barr_lv > 1;
		_sliderProduce.onValueChanged.AddListener(value => RefreshBySlider());
		RefreshBySlider();
		RefreshEnergy();
	}

	/// <summary>
	/// Binds cancel for a queued entry; on success it shows a message, plays a sound and redraws
	/// the factory dialog if that dialog is open.
	/// </summary>
	public void InitWait(P_ProduceItem info)
	{
		_soldierProduce = Uinfo.Instance.Produce.GetProduceTeam(_info.building_pos) as SoldierProduceInfo;
		_btnCancel.onClick.SetListener(() => _soldierProduce.Cancel(info, () =>
		{
			MessageManager.Show(Lang.Get("已取消此次征兵"));
			Game.Instance.AudioManager.PlaySound(AudioType.Effect , SFX.Technology_StopProgress);
			var dialog = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
			if (dialog != null)
			{
				dialog.OnShow(_info.building_pos);
			}
		}));
	}


	/// <summary>
	/// Example with MaxProduceTime 3600 and the slider at 0.5: 60 + 3540 * 0.5 = 1830, which rounds
	/// down to 1800 and then becomes 30 minutes. At speed 5 that is 150 soldiers, and the time
	/// label shows 1800 seconds.
	/// </summary>
	private void RefreshBySlider()
	{
		_time           = (int)(MinProduceTime + (MaxProduceTime - MinProduceTime) * _sliderProduce.normalizedValue);
		_time           = _time / ProduceTimeInter * ProduceTimeInter;
		_time           = _time / MinProduceTime;
		_num            = _time * _speed;
		_produceNum.text= _num.ToString();
		_needTime.text  = Lang.Get("消耗时间") + "：" + GLobal.TimeFormat(_time * MinProduceTime);
		RefreshEnergy();
	}

	/// <summary>
	/// The optional parameter lets this method serve directly as an UpdateResInfo listener as well
	/// as a plain call.
	/// </summary>
	private void RefreshEnergy(P_ResInfo info = null)
	{
		// ListView destroys rows without telling them, so a destroyed row drops its listener here.
		if (gameObject == null) {
			EventCenter.Instance.UpdateResInfo.RemoveListener(RefreshEnergy);
			return;
		}
		var energy      = Uinfo.Instance.Res.Info.num_energy;
		// The cost is energy per soldier times the count, truncated to an int; the label turns to
		// the lack colour only when the cost exceeds current energy.
		needEnergy      = (int)(_energyConsume * _num);
		_needEnergy.text= Lang.Get("能源") + "：" + needEnergy + "/" + GLobal.NumFormat(energy);
		_needEnergy.color = needEnergy > energy ? _colorResLack : _colorOk;
	}

	private void InitButton()
	{
		// Energy is checked again on click because it may have changed since the label was drawn;
		// a shortfall opens the energy jump dialog instead of producing.
		_produceRobot.onClick.SetListener(() =>
		{
			var energy = Uinfo.Instance.Res.Info.num_energy;
			needEnergy = (int)(_energyConsume * _num);
			if (energy < needEnergy)
			{               
				DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
				return;
			}
			// The order is sent with the minute count from RefreshBySlider.
			_soldierProduce.Produce(_time, () =>
			{
				Game.Instance.AudioManager.PlaySound(AudioType.Effect , SFX.Technology_ProgressBegins);
				MessageManager.Show(Lang.Get("开始征召{0}士兵"), _num);
				var dialog = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
				if (dialog != null)
				{
					dialog.OnShow(_info.building_pos);
				}
			});
		});
		// Removing the listener first keeps a reused row from holding the same listener twice.
		EventCenter.Instance.UpdateResInfo.RemoveListener(RefreshEnergy);
		EventCenter.Instance.UpdateResInfo.AddListener(RefreshEnergy);
	}
}
/// <summary>
/// Boss node on the stage map, built as a plain object over a prefab, so OnCreate must bind the
/// widgets before SetInfo or SetEmpty is used.
/// </summary>
public class _StageItem_Boss
{
	public cfg_rebel_dungeon _info { get; private set; }
	public P_Rebel_state     _rebel_state {get; private set;}
	public ModType           _modtype {get; private set;}
	private Button _btnAttack;

	private Image    _imgRebel;
	private Image    _imgRebelBack;
	private GameObject _objRebelFree;
	/// <summary>
	/// Offsets for the name label: index 0 for the unlocked but not cleared state, index 1 for the
	/// cleared state.
	/// </summary>
	private Vector3[] _rebelNamePos =
		new Vector3[2]
		{
			new Vector3(0, -58, 0),
			new Vector3(0, -88, 0)
		};

	private GameObject[] _objReward;
	private GameObject[] _objFreeReward;
	private Button[] _btnReward;
	private Image[] _iconRewardShip;
	private Image[] _iconFreeRewardShip;
	private Image[] _iconFreeRewardQua;
	private GameObject _objRebelFocus;

	private Text _textRebelState;
	private _ShipStar _starRebelAccess;

	public Transform  transform;
	public GameObject gameObject;

	private string StageInfo;
	private bool _enableClick;
	private Button targetRewardButton;
	private GameObject targetRewardRoot;
	private GameObject targetFreeRewardRoot;

	/// <summary>
	/// Id of the next rebel the player may fight, read again from stage data in each RefreshUI.
	/// </summary>
	private int incoming_mid;

	/// <summary>
	/// Opens the stage detail only in the cleared or active state, the only places that set
	/// _enableClick to true.
	/// </summary>
	public void Click()
	{
		if (_enableClick)
		{
			DialogManager.Show<_D_StageDetail>().OnShow (_info, _rebel_state, incoming_mid);
		}
	}



	private void AddGetShipEffect()
	{
		var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, EffectIds.ClickCycle);
		if (effect == null)
		{
			new EffectDialogClickableSquare(targetRewardButton.transform, EffectIds.ClickCycle);
		}
	}

	private void RemoveGetShipEffect()
	{
		var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, EffectIds.ClickCycle);
		if (effect != null)
		{
			effect.DestroyEffect();
		}
	}

	/// <summary>
	/// Returns the node to its locked look; with allClean it also drops the data, so the next
	/// SetInfo runs Init again.
	/// </summary>
	private void Clean(bool allClean = false)
	{
		_imgRebel.gameObject.SetActive(false);
		_imgRebelBack.gameObject.SetActive(false);
		_objRebelFree.SetActive(true);
		_textRebelState.text = "";
		if (_objRebelFocus != null)
		{
			_objRebelFocus.SetActive(false);
		}
		_enableClick = false;
		_objReward[0].SetActive(false);
		_objReward[1].SetActive(false);
		_objFreeReward[0].SetActive(false);
		_objFreeReward[1].SetActive(false);
		_starRebelAccess.SetStar(0);
		_starRebelAccess.SetMaxStar(0);
		if (allClean) {
			_info = null;
			_rebel_state = null;
		}
	}

	/// <summary>
	/// Runs from SetInfo on the first binding. Nodes at x 3 or beyond use reward slot 0 and the
	/// rest use slot 1, and the chosen slot is kept in the target fields that RefreshUI uses.
	/// </summary>
	private void Init()
	{
		_btnAttack.onClick.SetListener(Click);
		var side = _info.GetPos().x >= 3 ? 0 : 1;
		targetRewardButton = _btnReward[side];
		targetRewardRoot = _objReward[side];
		targetFreeRewardRoot = _objFreeReward[side];

		var rewardId = Cfg.Rebel.GetRewardId(_rebel_state);
		var icon = Cfg.Rebel.GetSearchingRewardIcon(rewardId);
		_iconRewardShip[side].sprite = _iconFreeRewardShip[side].sprite = icon;

		var qua = Cfg.Rebel.GetRewardQua(rewardId);
		if (qua != 0) {
			_iconFreeRewardQua[side].sprite = SpriteConfig.GetQuaIcon(qua);
		}
		// The reward id is read again at click time from the current state. Nothing happens
		// without data or with an id of 0 or less, and both dialogs call RefreshUI when done.
		targetRewardButton.onClick.SetListener(() => {
			if (_info == null || _rebel_state == null) {
				return;
			}
			Game.Instance.AudioManager.PlaySound(AudioType.Effect, SFX.ButtonShortClick);
			rewardId = Cfg.Rebel.GetRewardId(_rebel_state);
			if (rewardId <= 0) {
				return;
			}
			if (Cfg.Ship.IsPlayerShip(rewardId)) {
				DialogManager.Show<_D_RebelShipSelect>().OnShow(_rebel_state, RefreshUI);
			} else {
				DialogManager.Show<_D_Top_SearchItem>().OnShow(_rebel_state, RefreshUI);
			}
		});

		// Sorting order is set on the next frame from the stage dialog's canvas, putting the
		// node's children one above that canvas.
		_Scheduler.Instance.PerformInNextFrame(SetSortingOrderAfterAFrame);
	}

	private Canvas _canvas;
	private void SetSortingOrderAfterAFrame()
	{
		// The canvas is cached after the first successful lookup; while no stage dialog exists,
		// nothing changes.
		if (_canvas == null && _D_Stages.Instance != null)
		{
			_canvas = _D_Stages.Instance.Canvas;
		}

		if (_canvas != null)
		{
			transform.gameObject.SetSortingOrderToChildren(_canvas.sortingOrder + 1);
		}
	}

	private void AddEffectToRebel()
	{
		ExposedUI.Expose(new S_RebelItemBtn(GetActiveButton(), _info.mid, incoming_mid));
	}

	/// <summary>
	/// 刷新界面显示
	/// </summary>
	public void RefreshUI()
	{
		// Without both the state and the config, the node is only reset to its locked look and
		// keeps its data.
		if (_rebel_state == null || _info == null) {
			Clean(false);
			return;
		}

		incoming_mid = Uinfo.Instance.Stage.RebelInfo.next_rebel;
		// Finds the slot index chosen in Init from the stored reward root.
		var rewardIndex = System.Array.IndexOf(_objReward, targetRewardRoot);
		var rewardId = Cfg.Rebel.GetRewardId(_rebel_state);
		_iconRewardShip[rewardIndex].sprite = _iconFreeRewardShip[rewardIndex].sprite = Cfg.Rebel.GetSearchingRewardIcon(rewardId);
		var qua = Cfg.Rebel.GetRewardQua(rewardId);
		if (qua != 0)
			_iconFreeRewardQua[rewardIndex].sprite = SpriteConfig.GetQuaIcon(qua);
		_modtype = ModType.Locked;

		AddEffectToRebel();

		// There are three states: any win gives Sweep, the rebel matching incoming_mid gives
		// Active, and anything else stays Locked.
		if (_rebel_state.win_count > 0)
		{
			//通关
			_textRebelState.text                                            = _info.mname;
			_textRebelState.transform.localPosition                         = _rebelNamePos[1];
			_modtype                                                        = ModType.Sweep;
			_enableClick                                                    = true;
			_starRebelAccess.transform.gameObject.SetActive(true);
			_starRebelAccess.SetStar(_rebel_state.star);
			_starRebelAccess.SetMaxStar(3);
			var rewardShips = Cfg.Rebel.GetRewardShipsFromBoss(_rebel_state.mid);
			// The reward shows while neither ship is claimed, or while a two-ship boss still has
			// one unclaimed. With two ships, the first claimed and the second not, it shows
			// without the glow; with one ship and either one claimed, it is hidden.
			if (rewardShips != null)
			{
				//有奖励，还没领取
				if ((_rebel_state.get_first == 0 && _rebel_state.get_second == 0)
					|| (rewardShips.Length == 2 && (_rebel_state.get_first == 0 || _rebel_state.get_second == 0)))
				{
					targetRewardButton.enabled = true;
					targetRewardRoot.SetActive(true);
					// The click glow shows only when nothing has been claimed.
					if (_rebel_state.get_first == 0 && _rebel_state.get_second == 0)
					{
						AddGetShipEffect();
					}
					else
					{
						RemoveGetShipEffect();
					}
				}
				else
				{
					targetRewardRoot.SetActive(false);
				}
			}
			else
			{
				targetRewardRoot.SetActive(false);
			}
		}
		else if (incoming_mid == _rebel_state.mid)
		{
			//解锁，没通关
			targetRewardButton.enabled = false;
			// The reward preview shows, but the button was just disabled, so it cannot be claimed
			// before a win.
			var rewardShips = Cfg.Rebel.GetRewardShipsFromBoss(_rebel_state.mid);
			if (rewardShips != null)
			{
				targetRewardRoot.SetActive(true);
			}
			else
			{
				targetRewardRoot.SetActive(false);
			}
			_textRebelState.text                                            = _info.mname;
			_textRebelState.transform.localPosition                         = _rebelNamePos[0];
			_enableClick                                                    = true;
			_modtype                                                        = ModType.Active;
			if (_objRebelFocus != null)
			{
				_objRebelFocus.SetActive(true);
			}
			else
			{
				// The focus marker is loaded and created on the first active display and reused
				// after that.
				_objRebelFocus = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("Can attack_Boss"), transform);
				_objRebelFocus.SetLayerToChildren(12);
			}
		}
		else
		{
			_textRebelState.text = "";
			_modtype = ModType.Locked;

			// Locked bosses preview their reward in the Free group instead of the normal reward
			// root.
			var rewardShips = Cfg.Rebel.GetRewardShipsFromBoss(_rebel_state.mid);
			if (rewardShips != null)
			{
				targetFreeRewardRoot.SetActive(true);
			}
			else
			{
				targetFreeRewardRoot.SetActive(false);
			}
		}

		// Locked nodes keep the Free group and the hidden boss images that Clean left.
		if (_modtype != ModType.Locked)
		{
			//有正在解锁中或者已解锁，就隐藏锁定节点
			_imgRebel.gameObject.SetActive(true);
			_imgRebelBack.gameObject.SetActive(true);
			_objRebelFree.SetActive(false);
		}
	}

	public Button GetActiveButton()
	{
		return _btnAttack;
	}

	/// <summary>
	/// 设置界面的信息
	/// </summary>
	public void SetInfo(cfg_rebel_dungeon info, P_Rebel_state detail_info)
	{
		// The first binding runs Init; later bindings only swap the config and keep the reward
		// slot and listeners from that first Init.
		gameObject.SetActive(true);
		_rebel_state = detail_info;
		if (_info == null) {
			_info = info;
			Init();
		} else {
			_info = info;
		}
		// Clean runs before RefreshUI so nothing drawn for the previous binding survives.
		Clean();
		RefreshUI();
	}

	/// <summary>
	/// Does nothing on a node that has never had data.
	/// </summary>
	public void SetEmpty(bool allClean = false)
	{
		if (_info != null) {
			Clean(allClean);
		}
	}

	public void OnCreate(Transform trans)
	{
		transform = trans;
		gameObject = trans.gameObject;

		_btnAttack = transform.FindButton("Button");

		_textRebelState = transform.FindText("Text");

		_imgRebel = transform.Find<Image>("BossIcon");
		_imgRebelBack = transform.Find<Image>("BossImg_01");
		_objRebelFree = transform.Find("Free").gameObject;
		_starRebelAccess = new _ShipStar(transform.Find("Star"), new[] {"StarImg_04", "StarImg_05", "StarImg_06"}, new[] {"StarImg_01", "StarImg_02", "StarImg_03"});
		// Index 0 is the left reward and index 1 the right, matching the side picked in Init.
		_objReward = new GameObject[2] {transform.Find("RewardShipLeft").gameObject, transform.Find("RewardShipRight").gameObject};
		_btnReward = new Button[2] {_objReward[0].transform.FindButton("Btn"), _objReward[1].transform.FindButton("Btn")};
		_iconRewardShip = new Image[2] {_btnReward[0].transform.Find<Image>("Image"), _btnReward[1].transform.Find<Image>("Image")};

		_objFreeReward = new GameObject[2] {transform.Find("Free/RewardShipLeft").gameObject, transform.Find("Free/RewardShipRight").gameObject};
		_iconFreeRewardShip = new Image[2] {_objFreeReward[0].transform.Find<Image>("Btn/Image"), _objFreeReward[1].transform.Find<Image>("Btn/Image")};
		_iconFreeRewardQua = new Image[2] {_objFreeReward[0].transform.Find<Image>("Btn/Qua"), _objFreeReward[1].transform.Find<Image>("Btn/Qua")};
	}
	}
/// <summary>
/// Link drawn between two stage nodes: an unlocked line over a locked backing, both rotated to
/// point from start to end and stretched by the distance.
/// </summary>
public class _StageItem_Line
{
	private readonly int perSecondHeight = 300;
	private RectTransform   _line;
	private RectTransform   _lineBack;
	public Transform        transform;

	private Vector2         _posStart;
	private Vector2         _posEnd;
	/// <summary>
	/// Marker meaning no endpoints are stored yet; StepTween will not animate while it is set.
	/// </summary>
	private readonly Vector2 _defaultPos = new Vector2(-999999, -999999);

	private Tween           _stepTween;
	private Color           _clearColor = new Color(1, 1, 1, 0);

	private _Stages_StageItem _next_Stage;

	public _StageItem_Line(Transform t)
	{
		transform   = t;
		_line       = t.Find("Line_Unlock").GetComponent<RectTransform>();
		_lineBack   = t.Find("Line_Lock").GetComponent<RectTransform>();
		_posStart   = _defaultPos;
	}

	/// <summary>
	/// A zero start counts as no position and leaves the line untouched. Positions arrive as
	/// Vector3 but are stored as Vector2, which drops z.
	/// </summary>
	public void Init(Vector3 posStart, Vector3 posEnd, bool isUnlock = true)
	{
		if (posStart == Vector3.zero) {
			return;
		}
		transform.gameObject.SetActive(true);
		Show();
		_posStart       = posStart;
		_posEnd         = posEnd;

		var dir         = (posEnd - posStart).normalized;
		transform.position             = posStart + dir * 3.0f;
		// Atan2 gives the direction's angle from the x axis, and subtracting 90 degrees turns the
		// sprite, whose length runs along its local y, toward the end point.
		transform.localEulerAngles     = Vector3.forward * (Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI - 90);

		// The length is the distance times 11.5 minus 35, so a distance of 10 gives 80; a locked
		// link keeps the backing at full length and the unlocked line at zero.
		var height      = (_posEnd - _posStart).magnitude * 11.5f - 35;
		_line.sizeDelta = new Vector2(_line.sizeDelta.x, isUnlock ? height : 0.0f);
		_lineBack.sizeDelta = new Vector2(_lineBack.sizeDelta.x, height);
	}

	/// <summary>
	/// Draws the link, hides the unlocked line's children, puts the next stage in its default look
	/// and starts the fade that later refreshes that stage.
	/// </summary>
	public void InitByAnime(_Stages_StageItem beforeStage, _Stages_StageItem nextStage)
	{
		_next_Stage       = nextStage;
		var posStart      = beforeStage.transform.position;
		Init(posStart, nextStage.transform.position);
		SetEmpty();
		_next_Stage.SetDefault();
		_stepTween              = StepTween();
	}

	public void StopAnime()
	{
		if (_stepTween != null) {
			// Kill with true completes the tween, so its OnComplete still sets the final height
			// and refreshes the pending stage; Init then redraws the link as unlocked.
			_stepTween.Kill(true);
			_stepTween = null;
			Init(_posStart, _posEnd);
		}
	}

	public void SetEmpty()
	{
		for (int i = 0, count = _line.childCount; i < count; i ++) {
			_line.GetChild(i).gameObject.SetActive(false);
		}
	}
	private Tween StepTween()
	{
		if (_posStart == _defaultPos)
		{
			return null;
		}
		// The unlocked line stays at zero height while its image fades in from fully clear, and
		// reaches full length only when the fade completes.
		_line.sizeDelta = new Vector2(_line.sizeDelta.x, 0);
		var height      = (_posEnd - _posStart).magnitude * 11.5f - 35;
		//颜色段 u可自定义动画
		var img         = _line.GetComponent<Image>();
		img.color       = _clearColor;
		// The duration is the length over 300 per second, capped at 1.5: a length of 150 fades in
		// 0.5 seconds, while 600 would take 2 and is cut to 1.5.
		float speed     = height / perSecondHeight;
		var tweenColor  = (_line.GetComponent<Image>().DOFade(1, speed > 1.5f ? 1.5f : speed).SetEase(Ease.Linear));
		tweenColor.OnComplete(() =>
			{
				_line.sizeDelta = new Vector2(_line.sizeDelta.x, height);
				if (_next_Stage != null)
				{
					_next_Stage.RefreshUI();
				}
				// Clearing these makes the completion run only once and lets StopAnime see that no
				// animation is active.
				_next_Stage     = null;
				_stepTween      = null;
			});
		return tweenColor;
	}

	public void Hide()
	{
		_line.gameObject.SetActive    (false);
		_lineBack.gameObject.SetActive(false);
	}

	public void Show()
	{
		_line.gameObject.SetActive    (true);
		_lineBack.gameObject.SetActive(true);
	}
	}
