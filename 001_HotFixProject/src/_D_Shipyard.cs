/*
 * Runs the shipyard building dialog, building type 8, with three tab components attached to child
 * objects and registered against tab buttons. `OnCreate` publishes the dialog through the static
 * `Instance`. `OnShow` switches to the requested tab, or tab 0 by default, then finishes with
 * `EndOnShow`.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Data;

public class _D_Shipyard : BuildingDialog
{
    private Button _btnTabIdle;
    private Button _btnTabRebuild;
    private _ShipyardTab4 _tabIdle;

    private Button _btnTabDef;
    private _ShipyardTabDef _tabDef;

    private _ShipyardTabRebuild _tabRebuild;

    public static int LvUpPageIndex = 0;
    public static int ShareShipPageIndex = 1;
    public static int DefendShipPageIndex = 2;
    public static int RebuildPageIndex = 3;

    public static _D_Shipyard Instance;


    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnTabIdle = UI.Button("Btn_Tab2");
        _btnTabDef = UI.Button("Btn_Tab3");
        _btnTabRebuild = UI.Button("Btn_Tab4");
        _tabIdle = transform.Find("Tab_Idle").gameObject.AddBehaviour<_ShipyardTab4>();

        _tabDef = transform.Find("Tab_Def").gameObject.AddBehaviour<_ShipyardTabDef>();
        _tabRebuild = transform.Find("Tab_Rebuild").gameObject.AddBehaviour<_ShipyardTabRebuild>();
        // Besides its tab registration, this button also calls `OnShow` through `_ShipyardTab4`'s
        // static `_instance`.
        _btnTabIdle.onClick.AddListener(() =>
        {
            _ShipyardTab4._instance.OnShow();
        });
    }

    protected override void OnCreate()
    {
        // Set on creation so other code can reach the open dialog through `_D_Shipyard.Instance`.
        Instance = this;
        base.OnCreate();
        this.RegisterTab(_tabDef, _btnTabIdle);
        this.RegisterTab(_tabIdle, _btnTabDef);
        this.RegisterTab(_tabRebuild, _btnTabRebuild);

        this.UpdateBuildingTitleLv();

        this.helpType = HelpType.ShipYard;
    }

    public override int GetBuildingType()
    {
        return 8;
    }

    /// <summary>
    /// The default of -1 selects tab 0; any other value is passed straight to `SwitchTab`.
    /// </summary>
    public void OnShow(int tabIndex = -1)
    {
        if (tabIndex == -1)
        {
            this.SwitchTab(0);
        }
        else
        {
            this.SwitchTab(tabIndex);
        }
        this.EndOnShow();
    }
}
