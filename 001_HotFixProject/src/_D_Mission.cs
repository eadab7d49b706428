/*
 * Full-screen mission dialog with one registered tab, whose scroll list shows the main mission
 * first and then the sorted branch missions. Showing it fills the list from the player's mission
 * data, selects tab 0 and scrolls to the top. MissionRefresh events rebuild the list from the data
 * they carry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_Mission : DialogWithTabs
{
    private ListView _tabListView;
    private Button _btnTab1;
    private TabViewBase _tab1;

    protected override void InitRef()
    {
        Transform scroll = transform.Find("Tab_01/Scroll View");
        _tabListView = ListView.Create<_MissionListItemGrow>(scroll);

        _btnTab1 = UI.Button("Btn_Tab1");
        _tab1 = UI.GetGO("Tab_01").AddBehaviour<TabViewBase>();
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        RegisterTab(_tab1, _btnTab1);
        EventCenter.Instance.MissionRefresh.AddListener(RefreshMission);
        helpType = HelpType.Mission;
    }

    public void OnShow()
    {
        this.UpdateMissionList();
        this.SwitchTab(0);
        // Vector2.up is (0, 1), the top of the scroll view.
        this._tabListView.ScrollRect.normalizedPosition = Vector2.up;
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    private void UpdateMissionList()
    {
        RefreshMission(Uinfo.Instance.Mission.MissionList);
    }

    public void AddMission(P_Mission info, int index, int tabIndex = 0)
    {
        var item = _tabListView.AddItem<_MissionListItemGrow>();
        item.Refresh(info, index);
    }

    public void RefreshMission(P_MissionList missionList)
    {
        this._tabListView.Clear();

        if (missionList.main_mission != null)
        {
            AddMission(missionList.main_mission, 0, 0);
        }
		
		List<P_Mission> mlist = missionList.branch_mission;
		// Sorts the caller's branch list in place: by finished flag, then by type weight, then by
		// tid. Each key is consulted only when the one before it ties.
		mlist.Sort((a, b) =>
		{
			return a.finished.CompareTo(b.finished) == 0 ? a.GetGtypeSortingWeight().CompareTo(b.GetGtypeSortingWeight()) == 0 ? a.tid.CompareTo(b.tid) : a.GetGtypeSortingWeight().CompareTo(b.GetGtypeSortingWeight()) : a.finished.CompareTo(b.finished);
		});
        for (int i = 0; i < mlist.Count; i++)
        {
            // World tasks are left out, but the index passed still counts them, so the displayed
            // indices can have gaps.
            if (!Cfg.Mission.isWorldTask(mlist[i].tid))
            {
                AddMission(mlist[i], i + 1, 0);
            }
        }
    }
}
