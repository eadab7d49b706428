/*
 * Full-screen payment dialog with two tabs, gold purchase and month card, each bound to its tab
 * button at creation. On create it gets server-open info and hides the month-card tab button for
 * an overseas iOS client on a review server. OnShow picks the tab by index or by pay type, and
 * closing closes the active tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Pay : DialogWithTabs
{
    private _TabPayGold _tab1;
    private _TabMonthCard _tab2;

    private Button _btnTab1;
    private Button _btnTab2;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _tab1 = UI.GetGO("Tab_Gold").AddBehaviour<_TabPayGold>();
        _tab2 = UI.GetGO("Tab_MonthCard").AddBehaviour<_TabMonthCard>();
        _btnTab1 = UI.Button("Btn_Tab1");
        _btnTab2 = UI.Button("Btn_Tab2");
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        RegisterTab(_tab1, _btnTab1);
        RegisterTab(_tab2, _btnTab2);
        var serverInfoOpen = MainContext.Instance.GetModule<ServerInfoOpen>();
        serverInfoOpen.GetOrRequest(delegate(P_ServerInfoOpen data)
        {
            // The button is hidden only when all three checks pass; the month-card tab stays
            // registered, and only its button goes away.
            if (PlatformSdk.GetInstance().IsOversea() &&
                data.review_server == 1 &&
                PlatformSdk.GetInstance().GetPlatformOSType() == "ios")
            {
                _btnTab2.gameObject.SetActive(false);
            }
        });
    }

    public void OnShow(int tabIndex = 0)
    {
        SwitchTab(tabIndex);
    }

    /// <summary>
    /// Opens the month-card tab (1) for MonthCard, otherwise the gold tab (0).
    /// </summary>
    public void OnShow(PayType type)
    {
        SwitchTab(type == PayType.MonthCard ? 1 : 0);
    }

    protected override void OnClose()
    {
        TabHelper.CloseCurrentTab();
    }
}
