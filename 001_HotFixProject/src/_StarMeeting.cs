/*
 * Tab view with three entry buttons that open the mine, defense and throne dialogs. OnShow shows
 * button 2 at building 26 level 2 and button 3 at level 3, with a note in place of each hidden
 * button. A finished construction at position 26 runs OnShow again.
 */
using UnityEngine;
using UnityEngine.UI;


public class _StarMeeting : TabViewBase
{
	private Button _btn1;
	private Button _btn2;
	private Button _btn3;
	private GameObject _objNote2;
	private GameObject _objNote3;

	public override void OnCreate()
	{
		_btn1 = transform.Find<Button>("Button_01", true);
		_btn2 = transform.Find<Button>("Button_02", true);
		_btn3 = transform.Find<Button>("Button_03", true);
		_objNote2 = transform.Find("Text_note2").gameObject;
		_objNote3 = transform.Find("Text_note3").gameObject;

		// 星际迷航 划分关卡
		_btn2.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_DefenseCenter>().OnShow();
		});
		
		// The listeners are added here, so OnCreate must run only once.
		EventCenter.Instance.ConstructingFinish.AddListener(teamInfo =>
		{
			if (teamInfo.building_pos == 26)
			{
				OnShow();
			}
		});

		// 矿产开采
		_btn1.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_MineManager>().OnShow();
		});

		// 星际王殿
		_btn3.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_ThroneHall>().OnShow();
		});
	}

	public override void OnShow()
	{
		// Button 1 is never hidden; only buttons 2 and 3 depend on the level.
		var lv = Uinfo.Instance.Building.GetBuildingLv(26);
		if (lv >= 2)
		{
			_btn2.gameObject.SetActive(true);
			_objNote2.SetActive(false);
		}
		else
		{
			_btn2.gameObject.SetActive(false);
			_objNote2.SetActive(true);
		}
		
		if (lv >= 3)
		{
			_btn3.gameObject.SetActive(true);
			_objNote3.SetActive(false);
		}
		else
		{
			_btn3.gameObject.SetActive(false);
			_objNote3.SetActive(true);
		}
	}

	public override void OnClose()
	{
		
	}
}
