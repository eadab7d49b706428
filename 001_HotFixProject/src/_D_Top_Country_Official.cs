/*
 * Shows the two-tab official dialog. Each tab is a behaviour added to its child object, and each
 * is paired with a menu button in RegisterTab. ShowTabView and CloseTabView swap the button's
 * sprite and text color and toggle the tab's object. OnShow selects tab 0 and then refreshes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class _D_Top_Country_Official : DialogWithTabs
{
    private _OfficialTab1 _tab1;
    private _OfficialTab2 _tab2;

    private TabViewBase[] _tabs;
    private Button[] _tabBtns;

    public override bool IsFullScreen()
    {
        return true;
    }

    public void OnShow()
    {
        this.SwitchTab(0);
        _tab1.OnShow();
    }
    #region protect method

    protected override void OnCreate()
    {
        // helpType is set before base.OnCreate, so the base sees the office help type during its
        // own setup.
        helpType = HelpType.Office;
        base.OnCreate();

        // Tabs are registered in array order, so each tab index matches the same slot in _tabs and
        // _tabBtns.
        for (int i = 0; i < 2; i++)
        {
            RegisterTab(_tabs[i], _tabBtns[i]);
        }
    }
    protected override void InitRef()
    {
        _tab1 = transform.Find("Tab_01").gameObject.AddBehaviour<_OfficialTab1>();
        _tab2 = transform.Find("Tab_02").gameObject.AddBehaviour<_OfficialTab2>();
        _tabBtns = new Button[] { transform.FindButton("Menu/Btn_01"), transform.FindButton("Menu/Btn_02") };
        _tabs = new TabViewBase[] { _tab1, _tab2 };
    }
    #region tab virtual

    public override ITabView CreateTabView(int tabIndex)
    {
        // Returns the instance built in InitRef instead of making a new one, so each tab keeps its
        // state between switches.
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
    #endregion
}
