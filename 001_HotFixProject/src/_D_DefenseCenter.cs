/*
 * Shows up to six defense ship slots along with the current energy. OnShow, which also runs on
 * SdShipChange and push opcode 2019, requests ship data and fills the slots in its callback,
 * recording which ship is under repair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_DefenseCenter:Dialog
{
	private Text _txtEny;
	private _ShipSDItem[] _shipItem;

	private List<P_ShipSdInfo> _ships;

	protected override void InitRef()
	{
		_txtEny = UguiExtension.Find<Text>(transform, "Text/TextErg", true);
		_shipItem = new []
		{
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_1")),
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_2")),
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_3")),
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_4")),
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_5")),
			new _ShipSDItem(transform.Find("Main/Viewport/Content/List_6")),
		};
		_ships = new List<P_ShipSdInfo>(6);
		//船改变
		EventCenter.Instance.SdShipChange.AddListener(OnShow);
		EventCenter.Instance.Push.AddListener((opcode, data) =>
		{
			if (opcode == 2019)
			{
				OnShow();
			}
		});
	}

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void OnCreate()
	{

	}

	public void OnShow()
	{
		_ships.Clear();
		_txtEny.text = GLobal.NumFormatRes(Uinfo.Instance.Res.GetResNum(ResType.Energy));
		SetInfo();
	}

	private void SetInfo()
	{
		// Slot i mirrors ship entry i. An entry with ship_id 0 is shown as a free slot, and slots
		// past the returned count are shown locked.
		Uinfo.Instance.StarMeeting.GetAllShipForSd(() => {
				_ships = Uinfo.Instance.StarMeeting.GetAllSdInfo();
				Uinfo.Instance.StarMeeting._repairingShipId = FindRepairingShip();
				for (int i = 0; i < _ships.Count; i++)
				{
					if (_ships[i].ship_id != 0)
					{
						_shipItem[i].OnShow(_ships[i], i, SDShipState.Defense);
					}
					else
					{
						_shipItem[i].OnShow(null, i, SDShipState.Free);
					}
				}
				for (int i = _ships.Count; i < _shipItem.Length; i++)
				{
					_shipItem[i].OnShow(null, i, SDShipState.Lock);
				}
		});
	}

	/// <summary>
	/// 查找正在修理的船
	/// </summary>
	/// <returns></returns>
	public int FindRepairingShip()
	{
		// Sorts a copy by last_repair_ts, then by index_pos, both ascending. It returns the first
		// ship whose soldier count is below its hp_max, or 0 if there is none. Example: ships with
		// ts 100 and 50 are checked in the order 50, then 100.
		var sh = new List<P_ShipSdInfo>();
		for (int i = 0; i < _ships.Count;i++)
		{
			sh.Add(_ships[i]);
		}
		sh.Sort(delegate (P_ShipSdInfo a, P_ShipSdInfo b)
		{
			if (a.last_repair_ts != b.last_repair_ts)
			{
				return a.last_repair_ts - b.last_repair_ts;
			}
			return a.index_pos - b.index_pos;
		});
		for (int i = 0; i < sh.Count; i++)
		{
			
			if (sh[i].ship_id > 0)
			{
				if(sh[i].soldier < Uinfo.Instance.ShipYard.FindShip(sh[i].ship_id).hp_max)
				{
					return sh[i].ship_id;
				}
			}
		}
		return 0;
	}

}
