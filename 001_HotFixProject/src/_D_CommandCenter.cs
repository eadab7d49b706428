/*
 * Full-screen building dialog for the command center with two tabs, each registered with its
 * button. OnShow selects the requested tab.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_CommandCenter : BuildingDialog
{
    private Button _btnTab2;
    public CommandCenterTab2 _tab2;

    private Button _btnTab3;
    private CommandCenterTab3 _tab3;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _tab2 = UI["Tab_2"].AddBehaviour<CommandCenterTab2>();
        _tab3 = UI["Tab_3"].AddBehaviour<CommandCenterTab3>();

        _btnTab2 = UI.Button("Btn_Tab2");
        _btnTab3 = UI.Button("Btn_Tab3");
    }

    protected override void OnCreate()
    {
        // helpType is assigned before base.OnCreate, so the base setup runs with the
        // command-center value already in place.
        helpType = HelpType.CommandCenter;
        base.OnCreate();
        RegisterTab(_tab2, _btnTab2);
        RegisterTab(_tab3, _btnTab3);
        UpdateBuildingTitleLv();
    }

    public override int GetBuildingType()
    {
        return (int) BUILDING_TYPE.COMMAND;
    }

    public void OnShow(int tabIndex = -1)
    {
        // The default of -1 opens index 0; any other value is passed to SwitchTab unchanged.
        if (tabIndex == -1)
        {
            SwitchTab(0);
        }
        else
        {
            SwitchTab(tabIndex);
        }
        EndOnShow();
    }
}
