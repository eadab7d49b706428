/*
 * Drives one slot row in the mining fleet list. The row has three views: a deployed ship, an empty
 * slot that opens the fleet change dialog, or a locked slot with unlock text. OnCreate caches the
 * child widgets by path and wires the buttons. After that, the list calls Refresh, RefreshFree,
 * RefreshLock or Hide to pick a view, and SetState toggles the three child roots. The deployed
 * view looks the ship up in the ship yard by id and keeps it in ShipInfo for the button handlers
 * and RefreshSoldier. Troop refills animate the slider upward through DoAddSoliderEff, which
 * remembers the last shown ratio in _exSoldier.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _MineFleetItem : ListItem 
{
	public P_ShipInfo ShipInfo { get; private set; }
	public P_MineShip MineShipInfo { get; private set; }

	/// <summary>
	/// Values in use: 1 deployed, 0 empty, -1 locked, -2 hidden (set by Hide). Any other value
	/// passed to SetState only deactivates the item.
	/// </summary>
	public int _state { get; private set; }

	Image _imageIcon;
	Image _imageIconBg;
	Text _textName;
	Text _textRobotNum;
	Slider _slider;
	RectTransform _fillRect1;
	RectTransform _fillRect2;

	public Text TextUnlockDesc;

	[Tooltip("战舰详情")]
	private Button _btnShipDetail;
	[Tooltip("补兵")]
	private Button _btnAddSoldier;
	[Tooltip("位置交换")]
	private Button _btnShipChange;
	[Tooltip("前往军港上阵")]
	private Button _btnGoToShipYard;

	[Tooltip("战舰等级")]
	public Text _textLevel;

	[Tooltip("提示战舰可升品或装备可升级或有专属科技可解锁")]
	private GameObject _busy;
	private GameObject _free;
	private GameObject _lock;

	public override void OnCreate()
	{
		_imageIcon = UguiExtension.Find<Image> (transform, "Busy/Icon/Img_icon",true);
		_imageIconBg = UguiExtension.Find<Image> (transform, "Busy/Icon/Img_bg",true);
        _textName = UguiExtension.Find<Text>(transform, "Busy/Text_name", true);
		_textRobotNum = UguiExtension.Find<Text> (transform, "Busy/Slider/Text_solider",true);
		_slider = UguiExtension.Find<Slider> (transform, "Busy/Slider",true);
		_fillRect1 = UguiExtension.Find<RectTransform> (transform, "Busy/Slider/Fill Area/FillRect1",true);
		_fillRect2 = UguiExtension.Find<RectTransform> (transform, "Busy/Slider/Fill Area/FillRect2", true);

		TextUnlockDesc = UguiExtension.Find<Text>(transform, "Lock/Text_lockdesc", true);

		_btnShipDetail = UguiExtension.Find<Button> (transform, "Busy/Btn_detail",true);
		_btnAddSoldier = UguiExtension.Find<Button> (transform, "Busy/Btn_addsoldier",true);
		_btnShipChange = UguiExtension.Find<Button> (transform, "Busy/Btn_exchange",true);
		_btnGoToShipYard = UguiExtension.Find<Button> (transform, "Free",true);

		_textLevel = UguiExtension.Find<Text> (transform, "Busy/Icon/Text_lv",true);

		_busy = transform.Find ("Busy").gameObject;
		_free = transform.Find ("Free").gameObject;
		_lock = transform.Find ("Lock").gameObject;

		InitButtons();
	}

	void InitButtons()
	{
		// On success the bar and counter are redrawn from ShipInfo. On failure the server message
		// is shown in an alert only while the player still has soldiers.
		_btnAddSoldier.onClick.AddListener(()=>{
			Uinfo.Instance.ShipYard.RecoverSoldier(ShipInfo.ship_id,()=>{
				RefreshSoldier();
				MessageManager.Show(Lang.Get("士兵补充完毕"));
			},(msg)=>{
				// 士兵不足时，跳转界面
				if(Uinfo.Instance.Soldier.GetAllSoldierNum() > 0)
					Alert.Ok(msg);
				else
					DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Soldier);
			});
		});

		_btnShipDetail.onClick.SetListener(()=>{
			DialogManager.Show<_D_Airship>().OnShow(ShipInfo);
			Game.Instance.AudioManager.PlaySound(AudioType.Sound,93);
		});

		_btnShipChange.onClick.SetListener(() => 
		{
			// 判断战舰是否在采矿，如果在采矿不能操作
			if(MineShipInfo != null && !Uinfo.Instance.StarMeeting.IsShipReadyMining(MineShipInfo.ship_id))
			{
				Alert.Ok(Lang.Get("该战舰正在采矿中，无法下阵"));
				return;
			}

			// A null MineShipInfo skips the mining check and is passed to the dialog as is.
			DialogManager.Show<_D_Top_ChangeMineFleet>().OnShow(MineShipInfo);
		});

		_btnGoToShipYard.onClick.SetListener (()=>{
			DialogManager.Show<_D_Top_ChangeMineFleet>().OnShow(MineShipInfo);
		});
	}

	/// <summary>
	/// FindShip must return a ship for info.ship_id, because star_lv, ship_lv and hp are read from
	/// it directly here and in RefreshSoldier.
	/// </summary>
	public void Refresh(P_MineShip info)
	{
		SetState (1);
		gameObject.SetActive (true);

		MineShipInfo = info;
		ShipInfo = Uinfo.Instance.ShipYard.FindShip (info.ship_id);

		// The text is wrapped in a rich-text color tag chosen by ship quality and shows the type
		// tag, the name and the ReformNum entry for star_lv, so star_lv must be a valid index into
		// that array.
		_textName.text = string.Format("<Color={1}>{0} {2} {3}</Color>" , Cfg.Ship.ShipTypeTag[Cfg.Ship.GetShipType(info.ship_id)],_ColorConfig.GetQuaColorText(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id)), Cfg.Ship.GetShipName(info.ship_id), Constans.ReformNum[ShipInfo.star_lv]);

		_imageIcon.sprite = Cfg.Ship.GetShipIcon (info.ship_id,ShipInfo.star_lv);
        _imageIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id));
        _textLevel.text = string.Format(Lang.Get("Lv.{0}"), ShipInfo.ship_lv);

		RefreshSoldier ();
	}

	/// <summary>
	/// Only MineShipInfo changes here. ShipInfo keeps whatever the last Refresh stored.
	/// </summary>
	public void RefreshFree(P_MineShip mineShip)
	{
		MineShipInfo = mineShip;
		SetState (0);
		gameObject.SetActive (true);
	}

	public void RefreshLock(int slotCount)
	{
		SetState (-1);
		gameObject.SetActive (true);

		// 如果大于2，则代表开放关卡舰位，否则是入驻总部的舰位
		if (slotCount > 2) 
		{
			// For example, slotCount 3 shows the mission name for GetIdByType(1, 3) as the unlock
			// condition.
			TextUnlockDesc.text = String.Format (Lang.Get ("{0} 解锁"), Cfg.ThroneHall.GetMissionName (Cfg.ThroneHall.GetIdByType (1, slotCount)));
		} else {
			TextUnlockDesc.text = string.Format (Lang.Get("指挥官Lv.{0}时解锁"), 75);
		}
	}

	public void Hide()
	{
		// Writes _state directly instead of going through SetState. The child roots keep their
		// last active states while the item itself is off.
		_state = -2;
		gameObject.SetActive (false);
	}

	void SetState(int state)
	{
		_state = state;

		if (state == 0) {
			_free.SetActive (true);
			_busy.SetActive (false);
			_lock.SetActive (false);
		} else if (state == 1) {
			_free.SetActive (false);
			_busy.SetActive (true);
			_lock.SetActive (false);
		} else if (state == -1) {
			_free.SetActive (false);
			_busy.SetActive (false);
			_lock.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
		
	/// <summary>
	/// Starts at -1 until the first RefreshSoldier. After that it holds the fill ratio the slider
	/// currently shows.
	/// </summary>
	float _exSoldier = -1f;
	public void RefreshSoldier()
	{
		_textRobotNum.text = string.Format("{0}/{1}", ShipInfo.hp, ShipInfo.hp_max);
		float percent = (float)ShipInfo.hp / (float)ShipInfo.hp_max;
		// The fill graphic is picked from the previously shown ratio, so a rising tween starts
		// with the old graphic. On the first call the current ratio is used.
		SetFillRect (_exSoldier >= 0 ? _exSoldier : percent);
		DoAddSoliderEff (percent);
		// Refilling is only clickable while hp is below hp_max.
		_btnAddSoldier.interactable = ShipInfo.hp < ShipInfo.hp_max;
	}

	void DoAddSoliderEff(float percent)
	{
		TweenCallback cb = null;
		// Only a rise from a known ratio animates. For example, going from 80/100 to 100/100
		// tweens the slider from 0.8 to 1.0 over 0.5s, and the callback then swaps to the full-bar
		// graphic and stores 1.0. The first display, drops and equal values snap instead.
		if (_exSoldier >= 0 && _exSoldier < percent) 
		{
			Tweener tweener = null;

			tweener = _slider.DOValue (percent, 0.5f);
			if (cb == null) 
			{
				cb = () => 
				{
					SetFillRect (percent);
					_exSoldier = percent;
				};
			}

			tweener.OnComplete (cb);
		} else {
			_slider.value = percent;
			_exSoldier = percent;
		}
	}

	void SetFillRect(float percent)
	{
		// Ratios above 0.99 count as full and use the second fill rect. For example, 99/100 = 0.99
		// still uses FillRect1.
		if (percent > 0.99) {
			_slider.fillRect = _fillRect2;
			_fillRect1.gameObject.SetActive (false);
			_fillRect2.gameObject.SetActive (true);
		} else {
			_slider.fillRect = _fillRect1;
			_fillRect1.gameObject.SetActive (true);
			_fillRect2.gameObject.SetActive (false);
		}
	}
}
