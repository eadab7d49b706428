/*
 * Fills a planet info panel from a P_WorldUnitInfo. InitUI must run first to bind the named
 * widgets from an ObjectGroup. RefreshInfoUI then writes position, level, state icon, protection
 * countdown, travel time from base and, for some planet types, a recommended power. CleanInfo
 * resets the position and level text and pauses the countdown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_base
{
	protected ObjectGroup UI;

	[SerializeField]
	private Text _textPos;

	[SerializeField]
	private Text _textLv;

	[SerializeField]
	private Text _txtReachTime;

	[SerializeField]
	private Text _txtPower;

	[SerializeField]
	private Text _txtPowerDesc;

	[SerializeField]
	private Image _imgState;

	[SerializeField]
	private _TextCountTime _txt_time;

	/// <summary>
	/// Looks each widget up by name in the group; RefreshInfoUI and CleanInfo dereference these
	/// fields, so this must run before them.
	/// </summary>
	public virtual void InitUI(ObjectGroup ui)
	{
		UI = ui;
		_textPos = ui.Get<Text>("_textPos");
		_textLv = ui.Get<Text>("_textLv");
		_txtReachTime = ui.Get<Text>("_txtReachTime");
		_txtPower = ui.Get<Text>("_txtPower");
		_txtPowerDesc = ui.Get<Text>("_txtPowerDesc");
		_imgState = ui.Get<Image>("_imgState");
		_txt_time = ui.Get<_TextCountTime>("_txt_time");
	}

	public virtual void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
	{
		_textPos.text = Lang.Get("坐标:") + WorldPositionCul.PlanetId_to_WorldPos_String(_planetInfo.planet_id);
		_textLv.text = Lang.Get("Lv.") + _planetInfo.land_lv;
		_imgState.sprite = WorldUtils.GetStateIconMini(_planetInfo.state);
		// The outer Format inserts a literal "{0}" as its second argument, so the resulting
		// template still holds a placeholder for _txt_time to fill.
		_txt_time.Set(_planetInfo.longProtectTime, string.Format("<color=#99FFFF>{0}</color>: <color=#00CCFF>{1}</color>", Lang.Get("保护中"), "{0}"), string.Format("<color=#99FFFF>{0}</color>", Lang.Get("正常")));
		_txtReachTime.text = string.Format("{0}: {1}", Lang.Get("航行时间"), WorldUtils.CountTime(WorldUtils.Inst.GetReachTimeFromBase(_planetInfo.planet_id)));
		// Returns early when no power text is bound, so panels without power widgets still get
		// every field set above.
		if ((UnityEngine.Object)_txtPower == (UnityEngine.Object)null)
		{
			return;
		}
		// Pirate, Res and Grid planets clear both power texts; Rebel and every other type show a
		// recommended power.
		switch (PlanetTypeID.GetPlanetType(_planetInfo.land_type))
		{
		case PlanetType.Pirate:
			_txtPower.text = "";
			_txtPowerDesc.text = "";
			break;
		case PlanetType.Res:
		case PlanetType.Grid:
			_txtPower.text = "";
			_txtPowerDesc.text = "";
			break;
		case PlanetType.Rebel:
		default:
			// Power is upower times 1.25 rounded up: 1000 gives 1250, and 1001 gives 1251.25,
			// which becomes 1252.
			_txtPower.text = string.Format("{0}: {1}", Lang.Get("推荐战力"), Mathf.CeilToInt((float)_planetInfo.upower * 1.25f));
			_txtPowerDesc.text = "";
			break;
		}
	}

	public virtual void CleanInfo()
	{
		_textPos.text = Lang.Get("坐标:");
		_textLv.text = " ";
		_txt_time.Pause();
	}
}
