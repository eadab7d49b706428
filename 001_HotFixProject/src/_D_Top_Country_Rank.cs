/*
 * Shows the state ranking dialog with three tabs, each holding its own list and a row for the
 * player. OnShow requests the rank data, fills every tab's list and the player rows, selects tab 0
 * and updates the red-dot markers on the tab buttons. RefreshRemind also runs whenever
 * RefreshStateReward is broadcast, so a claimed or new reward updates the markers while the dialog
 * is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Country_Rank : DialogWithTabs
{
    private Button[] _tabBtns;
    private GameObject[] _remind;

    private ITabView[] _tabs;
    /// <summary>
    /// One list per tab, indexed the same way as _tabs and _tabBtns.
    /// </summary>
    private ListView[] _listViews;

    private _RankListItem_me[] _listItemMe;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _tabBtns = new Button[] { UI.Button("Btn_Tab1"), UI.Button("Btn_Tab2"), UI.Button("Btn_Tab3") };
        _tabs = new TabViewBase[] { UI.GetGO("Tab_01").AddBehaviour<TabViewBase>(), UI.GetGO("Tab_02").AddBehaviour<TabViewBase>(), UI.GetGO("Tab_03").AddBehaviour<TabViewBase>() };
        // Each list is created inside its own tab's "Scroll View" child, so the tabs keep separate
        // rows.
        _listViews = new ListView[] { ListView.Create<_RankListItem>(_tabs[0].transform.Find("Scroll View")), ListView.Create<_RankListItem>(_tabs[1].transform.Find("Scroll View")), ListView.Create<_RankListItem>(_tabs[2].transform.Find("Scroll View")) };
        _listItemMe = new _RankListItem_me[] { new _RankListItem_me(UI.GetGO("UserInfo1").transform,1), new _RankListItem_me(UI.GetGO("UserInfo2").transform,2), new _RankListItem_me(UI.GetGO("UserInfo3").transform,3) };
        _remind = new GameObject[] { _tabBtns[0].transform.Find("Img_redmind").gameObject, _tabBtns[1].transform.Find("Img_redmind").gameObject, _tabBtns[2].transform.Find("Img_redmind").gameObject };
    }

    protected override void OnCreate()
    {
        base.OnCreate();


        for (int i = 0; i < 3; i++)
        {
            RegisterTab(_tabs[i], _tabBtns[i]);
        }

        helpType = HelpType.HonorRank;
        EventCenter.Instance.RefreshStateReward.AddListener(RefreshRemind);
    }

    public void OnShow()
    {
        Uinfo.Instance.CountryRank.GetStateRank((data) =>
        {
            // The _TabType values are used as indices into _listViews, so they must fall in 0..2
            // and follow the tab order.
            RefreshList(data.city_battle, (int)_TabType.Attack);
            RefreshList(data.state_battle, (int)_TabType.Battle);
            RefreshList(data.build, (int)_TabType.Building);

            _listItemMe[0].Refresh(data.me_city_battle_rank, 0);
            _listItemMe[1].Refresh(data.me_state_battle_rank, 0);
            _listItemMe[2].Refresh(data.me_build_rank, 0);

            // The tab switch and red dots are updated only inside the callback, after the data has
            // arrived, not when OnShow is called.
            SwitchTab(0);
            RefreshRemind();
        });
    }

    /// <summary>
    /// Clears the page and adds one row per entry. Ranks are 1-based from list position, so the
    /// first entry shows rank 1. An empty list leaves the page empty.
    /// </summary>
    private void RefreshList(List<P_RankItem> d, int pageIndex)
    {
        ListView listView = _listViews[pageIndex];
        listView.Clear();
        for (int i = 0; i < d.Count; i++)
        {
            listView.AddItem<_RankListItem>().Refresh((i + 1), d[i]);
        }
    }

    #region tab virtual

    public override ITabView CreateTabView(int tabIndex)
    {
        return _tabs[tabIndex];
    }

    public override void ShowTabView(ITabView tabView)
    {
        //刷新按钮状态
        int index = tabView.TabIndex;
        _tabBtns[index].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_12");
        _tabBtns[index].GetComponentInChildren<Text>().color = Color.white;
        //刷新
        var tabTrans = (tabView as TabViewBase);
        tabTrans.transform.gameObject.SetActive(true);
    }

    public override void CloseTabView(ITabView tabView)
    {
        //刷新按钮状态
        int index = tabView.TabIndex;
        _tabBtns[index].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_13");
        _tabBtns[index].GetComponentInChildren<Text>().color = new Color(126 / 255f, 229 / 255f, 1f);
        //刷新界面
        var tabTrans = (tabView as TabViewBase);
        tabTrans.transform.gameObject.SetActive(false);
    }

    #endregion


    public void RefreshRemind()
    {
        // Each tab's marker follows its own reward check, in the same order as the tabs.
        _remind[0].SetActive(Uinfo.Instance.CountryRank.HasAtkReward());
        _remind[1].SetActive(Uinfo.Instance.CountryRank.HasBattleReward());
        _remind[2].SetActive(Uinfo.Instance.CountryRank.HasBuildReward());
    }
}
