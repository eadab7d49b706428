/*
 * Base for building dialogs with tabs, where each subclass names its building type. OnCreate adds
 * a shared building tab, moves the close button above it and starts listening for finished
 * construction. The title line shows the building's level and name. It is refreshed when
 * construction of the same building type finishes or when a subclass calls UpdateBuildingTitleLv.
 * The static GetDialogType maps a building position to the dialog class to open.
 */
using UnityEngine;

/// <summary>
/// 文件名称：BuildingDialog.cs
/// 文件说明：建筑弹框基类
/// 创建时间：2019.10
/// </summary>
public abstract class BuildingDialog : DialogWithTabs
{
    //标题添加等级
    protected _BuildingTab BuildingTab;
    /// <summary>
    /// 子类必须声明 类型
    /// </summary>
    /// <returns></returns>
    public abstract int GetBuildingType();

    protected override void OnCreate()
    {
        // Must come first: it creates TabHelper, which RegisterTab below uses.
        base.OnCreate();

        GameObject obj = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("BuildingTab"), transform, false) as GameObject;
        BuildingTab = obj.AddBehaviour<_BuildingTab>();

        // This is the first tab registered here, so the building tab takes index 0 in tabBtns and
        // tabViews.
        RegisterTab(BuildingTab, UI.Button("Btn_Tab1"));

        // Placing the close button's parent right after the building tab among its siblings makes
        // Unity UI draw it above the tab.
        BtnClose.transform.parent.SetSiblingIndex(BuildingTab.transform.GetSiblingIndex() + 1);

        AddObserver();
    }

    void AddObserver()
    {
        EventCenter.Instance.ConstructingFinish.AddListener((P_BuildingTeamInfo info) =>
        {
            // Construction events arrive for every building, so only those for this dialog's
            // building type update the title.
            if (info.building_pos == GetBuildingType())
            {
                OnLvUpdate(info.building_level);
            }
        });
    }

    void OnLvUpdate(int lv)
    {
        string name = Cfg.Building.GetBuildingName(GetBuildingType());
        // If Lang.Get returns the pattern unchanged, level 5 gives "Lv.5 " followed by the
        // building name.
        UI.Text("__TextLvTitle").text = string.Format(Lang.Get("Lv.{0} {1}"), lv, name);
    }

    protected void UpdateBuildingTitleLv()
    {
        int buildingType = GetBuildingType();
        int lvN = Uinfo.Instance.Building.GetBuildingLv(buildingType);
        OnLvUpdate(lvN);
    }

    public override void SwitchTab(int tabIndex)
    {
        if (tabIndex == BUILDING.USER_INFO_TAB_INDEX)
        {
            int buildingType = GetBuildingType();
            int lv = Uinfo.Instance.Building.GetBuildingLv(buildingType);
            // The building tab needs the type, current level and constructing state, so it gets
            // its own OnShow instead of the parameterless one called in base.SwitchTab.
            _BuildingTab tab = TabHelper.SwitchTab(tabIndex) as _BuildingTab;
            tab.OnShow(buildingType, lv, Uinfo.Instance.BuildingTeam.IsConstructing(buildingType));
        }
        else
        {
            base.SwitchTab(tabIndex);
        }
    }

    protected void EndOnShow()
    {
        _Scheduler.Instance.PerformInNextFrame(() =>
        {
            EventCenter.Instance.MainBuildingDialogShow.Broadcast(this);
        });
    }

    public static System.Type GetDialogType(int buildingPos)
    {
        switch (buildingPos)
        {
            case BUILDING_TYPE.COMMAND_CENTRE:
                return typeof(_D_CommandCenter);
            case BUILDING_TYPE.METAL_WAREHOUSE:
            case BUILDING_TYPE.CRYSTAL_WAREHOUSE:
            case BUILDING_TYPE.ENERGY_WAREHOUSE:
                return typeof(_D_Warehouse);
            case BUILDING_TYPE.ROBOT_A_FACTORY:
            case BUILDING_TYPE.ROBOT_B_FACTORY:
            case BUILDING_TYPE.ROBOT_C_FACTORY:
                return typeof(_D_RobotFactory);
            case BUILDING_TYPE.SHIPYARD:
                return typeof(_D_Shipyard);
            case BUILDING_TYPE.TECHCENTER:
                return typeof(_D_TechCenter);
            case BUILDING_TYPE.MALL:
                return typeof(_D_Mall);
            case BUILDING_TYPE.WORKSHOP:
                return typeof(_D_Workshop);
            default:
                throw new System.Collections.Generic.KeyNotFoundException("Undefined building click callback, buildingPos=" + buildingPos);
        }
    }

    protected override void OnClose()
    {
        TabHelper.CloseCurrentTab();
    }
}
