/*
 * Full-screen commander info dialog with two tabs registered to their buttons. It also tracks
 * which help topic applies to the visible tab. OnShow defaults to the first tab, and each tab
 * switch sets the help type for the new tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_PlayerInfo : DialogWithTabs
{
    private Button _btnTab1;
    private _PlayerInfoTab1 _tab1;
    private Button _btnTab2;
    private _PlayerInfoTab3 _tab2;


    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnTab1 = UI.Button("Btn_Tab1");
        _btnTab2 = UI.Button("Btn_Tab2");
        _tab1 = transform.Find("Tab_1").gameObject.AddBehaviour<_PlayerInfoTab1>();
        _tab2 = transform.Find("Tab_2").gameObject.AddBehaviour<_PlayerInfoTab3>();
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        RegisterTab(_tab1, _btnTab1);
        RegisterTab(_tab2, _btnTab2);
        helpType = HelpType.Commander;
    }

    public void OnShow(int tabIndex = -1)
    {
        // Passing -1 or 0 opens the same first tab.
        if (tabIndex == -1)
        {
            SwitchTab(0);
            return;
        }

        SwitchTab(tabIndex);
    }

    protected override void OnTabSwitch(int oldTab, int newTab)
    {
        // Only tabs 0 and 1 are mapped; switching to any other index keeps the previous help type.
        switch (newTab)
        {
            case 0:
                helpType = HelpType.Commander;
                break;
            case 1:
                helpType = HelpType.QuickBuild;
                break;
        }
    }
}
