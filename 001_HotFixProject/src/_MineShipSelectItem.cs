/*
 * Renders one mining ship slot as a deployed ship, an empty add button or a locked slot, and
 * reports clicks on a deployed ship to a callback supplied by the caller. Awake caches the widgets
 * by path and wires both buttons. Init chooses the deployed or empty view from the given
 * P_MineShip, and InitLock shows the locked view. The deployed view records in _isWorking whether
 * the ship is mining or flying. That flag blocks the click and makes SetFocus hide the selection
 * widgets, so SetFocus reflects the state from the latest Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class _MineShipSelectItem : JDBehaviour
{
	/// <summary>
	/// 舰船名称
	/// </summary>
	private Text _textShipName;

	/// <summary>
	/// 舰船等级
	/// </summary>
	private Text _textLv;

	private Text _textHpPercent;

	private Text _textUnlockCondition;

	private Image _imgShipIcon;

	private Image _imgQuaBack;

	private GameObject _head;

	private Button _focusBtn;

	private Button _unFocusBtn;

	private GameObject _focusBack;

	private Slider _hpSlider;

	private Image _imgSlider;

	private Button _busy;

	private Button _free;

	private GameObject _lock;

	private GameObject _workingMask;
	private Text _textWorkingTip;

	#region  初始化
	public override void Awake()
	{
		_textLv = UguiExtension.Find<Text> (transform, "ButtonBusy/Text_Lv",true);
		_textShipName = UguiExtension.Find<Text> (transform, "ButtonBusy/TextName",true);
		_textHpPercent = UguiExtension.Find<Text> (transform, "ButtonBusy/TextPercent",true);
		_imgShipIcon = UguiExtension.Find<Image> (transform, "ButtonBusy/ImageIcon",true);

		_textUnlockCondition = UguiExtension.Find<Text> (transform, "Lock/Text",true);
		_imgQuaBack = UguiExtension.Find<Image> (transform, "ButtonBusy/ImageQua",true);
		_head = transform.Find ("ButtonBusy/ImageHead").gameObject;
		_focusBtn = UguiExtension.FindButton (transform, "ButtonBusy/SelectBtn",true);
		_unFocusBtn = UguiExtension.FindButton (transform, "ButtonBusy/UnSelectBtn",true);
		_focusBack = transform.Find ("ButtonBusy/FocusBack").gameObject;
		_hpSlider = UguiExtension.Find<Slider> (transform, "ButtonBusy/Slider",true);
		_imgSlider = UguiExtension.Find<Image> (transform, "ButtonBusy/Slider/Fill Area/Fill",true);
		_busy = UguiExtension.Find<Button> (transform, "ButtonBusy",true);
		_free = UguiExtension.Find<Button>(transform, "ButtonAdd",true);
		_lock = transform.Find ("Lock").gameObject;

		_workingMask = transform.Find ("ButtonBusy/WorkingMask").gameObject;
		_textWorkingTip = UguiExtension.FindText (transform, "ButtonBusy/WorkingMask/Text",true);

		// An empty slot opens the mine manager dialog instead of using the callback.
		_free.onClick.AddListener (() => {
			DialogManager.Show<_D_MineManager>().OnShow();
		});

		_busy.onClick.AddListener (() => {
			// Ships that are mining or flying cannot be selected, so the callback is not invoked
			// for them.
			if(_isWorking)
				return;

			_selectCallBack(_mineShip);
		});
	}


	/// <summary>
	/// 初始化数据
	/// </summary>
	public void Init(P_MineShip mineShip, Action<P_MineShip> callback = null)
	{
		_mineShip = mineShip;
		_selectCallBack = callback;
		// A null ship and a ship_id of 0 both count as an empty slot.
		if (mineShip != null && mineShip.ship_id != 0) {
			Refresh ();
		} else {
			RefreshFree ();
		}
	}

	void Refresh()
	{
		_busy.gameObject.SetActive (true);
		_free.gameObject.SetActive (false);
		_lock.gameObject.SetActive (false);

		P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip (_mineShip.ship_id);

		_textLv.text = string.Format(Lang.Get("Lv.{0}") , shipInfo.ship_lv);

		_textShipName.text = Cfg.Ship.GetShipName (shipInfo.ship_id);
		// Multiplying by 1f makes the division floating point. For example, hp 45 and hp_max 60
		// give 0.75, shown as 75% below.
		float percent = 1f * shipInfo.hp / shipInfo.hp_max;
		_hpSlider.normalizedValue = percent;
		// At full strength the percent label is replaced by the head image.
		if (shipInfo.hp >= shipInfo.hp_max) {
			_textHpPercent.gameObject.SetActive (false);
			_head.SetActive (true);
		} else {
			_textHpPercent.gameObject.SetActive (true);
			_head.SetActive (false);
			// The cast truncates, so a ratio of 0.999 reads 99%.
			_textHpPercent.text = (int)(percent * 100) + "%";
		}
		_imgShipIcon.sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id,shipInfo.star_lv);
		_imgQuaBack.sprite = SpriteConfig.GetShipDefQuaIcon (shipInfo.qua);
		// Quality is capped at 9 and shifted to a zero-based index. Qua 1 uses the first sprite,
		// and any qua above 9 uses the ninth.
		_imgSlider.sprite = AssetBundleLoader.Load<Sprite> (_FleetAction_ShipItem.imgSlds [Mathf.Min (9, shipInfo.qua) - 1]);

		if (_mineShip.state == MineShipState.Working) {
			_isWorking = true;
			_textWorkingTip.text = Lang.Get("采集中...");
		} else if (_mineShip.state == MineShipState.Flying) {
			_isWorking = true;
			_textWorkingTip.text = Lang.Get("航行中...");
		} else {
			_isWorking = false;
		}
		// The mask and its text cover the ship while it is mining or flying, and both focus
		// buttons are hidden at the same time.
		_workingMask.SetActive (_isWorking);

		_focusBtn.gameObject.SetActive (!_isWorking);
		_unFocusBtn.gameObject.SetActive (!_isWorking);
	}

	void RefreshFree()
	{
		_busy.gameObject.SetActive (false);
		_free.gameObject.SetActive (true);
		_lock.gameObject.SetActive (false);
	}

	public void InitLock(int pos)
	{
		_mineShip = null;

		// Positions 1 and 2 have fixed unlock texts. Higher positions show a mission name, for
		// example pos 4 uses GetIdByType(1, 4).
		if (pos == 1) 
		{
			_textUnlockCondition.text = string.Format (Lang.Get("解锁{0}"), Lang.Get ("星际议会"));
		} else if (pos == 2) {
			_textUnlockCondition.text = string.Format (Lang.Get("指挥官Lv.{0}"), 75);
		} else {
			_textUnlockCondition.text = Cfg.ThroneHall.GetMissionName(Cfg.ThroneHall.GetIdByType (1, pos));
		}

		_busy.gameObject.SetActive (false);
		_free.gameObject.SetActive (false);
		_lock.gameObject.SetActive (true);
	}

	public void SetFocus(bool isSelect)
	{
		// While the ship is working, no selection state is shown whatever isSelect says. Otherwise
		// exactly one of the two buttons is visible.
		if (_isWorking) {
			_focusBack.SetActive (false);
			_focusBtn.gameObject.SetActive (false);
			_unFocusBtn.gameObject.SetActive (false);
		} else {
			_focusBack.SetActive (isSelect);
			_focusBtn.gameObject.SetActive (isSelect);
			_unFocusBtn.gameObject.SetActive (!isSelect);
		}
	}
	#endregion


	#region 数据相关
	/// <summary>
	/// Set by Init and InitLock, and handed to the callback on a busy click.
	/// </summary>
	private P_MineShip _mineShip;
	private Action<P_MineShip> _selectCallBack;
	/// <summary>
	/// Written only in Refresh, and read by the busy click handler and SetFocus.
	/// </summary>
	private bool _isWorking;
	#endregion
}
