/*
 * Tech center building dialog with two registered tabs. OnShow picks which tab opens, checking in
 * order: tab 0 if building type 6 is not built; the requested tab if one is given; tab 1 if
 * research is running; tab 0 while the building is under construction; tab 1 if any tech is
 * unlocked; otherwise tab 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_TechCenter : BuildingDialog
{
	private Button _btnTab2;
	public _TechCenterTab2 _tab2;
	private Button _btnTab3;
	private _TechCenterTab3 _tab3;

	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void InitRef()
	{
		_btnTab2 = UI.Button("Btn_Tab2");
		_tab2 = UI.Transform("Tab_2").gameObject.AddBehaviour<_TechCenterTab2>();
		_btnTab3 = UI.Button("Btn_Tab3");
		_tab3 = UI.Transform("Tab_3").gameObject.AddBehaviour<_TechCenterTab3>();
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		RegisterTab(_tab2, _btnTab2);
		RegisterTab(_tab3, _btnTab3);
		UpdateBuildingTitleLv();
		helpType = HelpType.TechCenter;
	}

	public override int GetBuildingType()
	{
		// Building type 6, the same value OnShow queries for level, research teams and
		// construction.
		return 6;
	}

	public void OnShow(int tabIndex = -1)
	{
		int buildType = 6;
		int eventLv = Uinfo.Instance.Building.GetBuildingLv(buildType);
		if (eventLv <= 0)
		{
			SwitchTab(0);
		}
		//如果指定了页面(通常是建筑已经建造好了，但是点击的时候显式指定到研究页面的)
		else if (tabIndex != -1)
		{
			SwitchTab(tabIndex);
		}
		else if (Uinfo.Instance.Produce.GetProduceTeam(buildType).GetBusyTeamNum() > 0)
		{
			//如果有科技正在研究的，显示研究页
			SwitchTab(1);
		}
		else if (Uinfo.Instance.BuildingTeam.IsConstructing(buildType))
		{
			SwitchTab(0);
		}
		//如果有可研究的科技，显示研究页
		else if (Uinfo.Instance.Tech.GetAllUnlockTech().Count > 0)
		{
			SwitchTab(1);
		}
		else
		{
			SwitchTab(0);
		}

		EndOnShow();
	}
}
