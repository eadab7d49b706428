/*
 * Full-screen shop dialog with three tabs, each tied to a menu button, a child panel loaded on
 * demand and a reminder badge. OnCreate builds the TabViewHelper, resets every button to its
 * unselected look and wires each click to OnClickTab. TabViewHelper then calls back into
 * CreateTabView, ShowTabView and CloseTabView through ITabViewer. OnShow picks the tab from an
 * optional tab ID, and RefreshRemind sets the badges when the dialog is shown and when either of
 * the two events fires. Tab IDs currently equal list positions, and RefreshRemind relies on that
 * when it indexes the badges by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _D_Mall : Dialog, ITabViewer
{
    public static int Id_ShipFactory = 0;
    public static int Id_Shop = 1;
    public static int Id_DailyReward = 2;
    private Transform _mallPanel;
    private GameObject[] _menus;
    private GameObject[] _remind;
    /// <summary>
    /// Maps a button position to a tab ID. TabIdToIndex and TabIndexToId both read it, so it must
    /// be filled before OnShow runs.
    /// </summary>
    private List<int> _listIndexToTabId; //index => Id
    private TabViewHelper tabHelper;//tab显示及切换帮助类

    /// <summary>
    /// ship  small 1     index 0
    /// shop  prop  2       index 1
    /// dReward bag 3     index 2
    /// </summary>
    private void InitMenuOrder()
    {
        this._listIndexToTabId = new List<int>
            {
                Id_ShipFactory,
                Id_Shop,
                Id_DailyReward

            };
        // This reads _menus, so InitRef must have filled it first.
        for (int i = 0; i < this._listIndexToTabId.Count; i++)
        {
            this.MenuUnselected(i);
        }
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _mallPanel = UI.Transform("MallDetail");

        _menus = new GameObject[3]{
            UI["Btn_Menu1"],
	        UI["Btn_Menu2"],
	        UI["Btn_Menu3"],
	    };
        _remind = new GameObject[3]{
	        _menus[0].transform.Find("Remind").gameObject,
	        _menus[1].transform.Find("Remind").gameObject,
	        _menus[2].transform.Find("Remind").gameObject,
	    };
    }

    protected override void OnCreate()
    {
        this.tabHelper = new TabViewHelper(this);//tab帮助类初始化

        this.InitMenuOrder();

        for (int i = 0; i < _menus.Length; i++)
        {
            // The for variable is shared by all the closures, so without this copy every button
            // would report the final value 3.
            int index = i;
            _menus[i].GetComponent<Button>().onClick.AddListener(() =>
            {
                this.OnClickTab(index);
            });
        }

        EventCenter.Instance.UpdateLeftTimes.AddListener(this.RefreshRemind);
        EventCenter.Instance.ShipShopUpdate.AddListener(this.RefreshRemind);
    }

    private void OnClickTab(int tabIndex)
    {
        // The tab returned by SwitchTab gets OnShow without arguments, so clicking the shop button
        // opens it with no preselected item.
        this.tabHelper.SwitchTab(tabIndex).OnShow();
    }

    public void OnShow(int tabId = -1, int itemId = 0)
    {
        this.RefreshRemind();

        //找到该tabIndex 打开对应面板。 默认第一个
        int tabIndex = this._listIndexToTabId.Contains(tabId) ? this.TabIdToIndex(tabId) : -1;
        if (tabIndex >= 0)
        {
            if (tabId == _D_Mall.Id_Shop)
            {
                ((_MallShopTab)(this.tabHelper.SwitchTab(tabIndex))).OnShow(itemId);//没有这个切换默认是第一个
            }
            else
            {
                this.tabHelper.SwitchTab(tabIndex).OnShow();
            }
        }
        else
        {
            this.tabHelper.SwitchTab(0).OnShow();
        }
    }

    protected override void OnClose()
    {
        this.tabHelper.CloseCurrentTab();
    }

    private void MenuSelected(int tabIndex)
    {
        GameObject go = this._menus[tabIndex];
        Transform bg = go.transform.Find("Bg");
        Transform select = go.transform.Find("SelectBg");
        bg.gameObject.SetActive(false);
        select.gameObject.SetActive(true);
    }

    private void MenuUnselected(int tabIndex)
    {
        GameObject go = this._menus[tabIndex];
        Transform bg = go.transform.Find("Bg");
        Transform select = go.transform.Find("SelectBg");
        bg.gameObject.SetActive(true);
        select.gameObject.SetActive(false);
    }

    public ITabView CreateTabView(int tabIndex)
    {
        // The prefab name is the 1-based index padded to three digits, e.g. index 1 gives
        // "_Mall_002".
        string panelName = string.Format("_Mall_{0:D3}", tabIndex + 1);
        GameObject prefab = AssetBundleLoader.Load<GameObject>(panelName);
        GameObject go = UnityEngine.Object.Instantiate(prefab, _mallPanel);
        RectTransform rectTrans = go.GetComponent<RectTransform>();
        // Anchors sit at the parent's lower-left with a centred pivot, so placing the centre at
        // (265, 521) puts the 532 x 1042 panel against that corner.
        rectTrans.sizeDelta = new Vector2(532, 1042);
        rectTrans.anchorMax = Vector2.zero;
        rectTrans.anchorMin = Vector2.zero;
        rectTrans.pivot = new Vector2(0.5f, 0.5f);
        rectTrans.localScale = Vector3.one;
        rectTrans.anchoredPosition = new Vector3(265, 521, 0f);
        go.SetActive(true);
        go.name = panelName;
        // The renamed instance is found again by name and given the behaviour that matches its tab
        // ID. Unknown IDs get the ship tab.
        switch (this._listIndexToTabId[tabIndex])
        {
            case 0://_D_Mall.Id_ShipFactory:
                return _mallPanel.Find(panelName).gameObject.AddBehaviour<_MallShipTab>();

            case 1://_D_Mall.Id_Shop:
                return _mallPanel.Find(panelName).gameObject.AddBehaviour<_MallShopTab>();

            case 2://_D_Mall.Id_DailyReward:
                return _mallPanel.Find(panelName).gameObject.AddBehaviour<_MallDailyRewardTab>();

            default:
                return _mallPanel.Find(panelName).gameObject.AddBehaviour<_MallShipTab>();
        }
    }

    public void ShowTabView(ITabView tabView)
    {
        MenuSelected(tabView.TabIndex);
        TabViewBase tb = tabView as TabViewBase;
        if (tb != null)
        {
            tb.gameObject.SetActive(true);
        }
    }

    public void CloseTabView(ITabView tabView)
    {
        MenuUnselected(tabView.TabIndex);
        TabViewBase tb = tabView as TabViewBase;
        if (tb != null)
        {
            tb.gameObject.SetActive(false);
        }
    }

    public int TabIndexToId(int tabIndex)
    {
        return this._listIndexToTabId[tabIndex];
    }

    public int TabIdToIndex(int tabId)
    {
        for (int i = 0; i < this._listIndexToTabId.Count; i++)
        {
            if (this._listIndexToTabId[i] == tabId)
            {
                return i;
            }
        }
        // Callers that may pass an unknown ID should check the list first, as OnShow does.
        throw new Exception("can't find tabIndex tabId = " + tabId);
    }

    public void RefreshRemind()
    {
        // Only the daily-reward and ship-factory badges are set here; the shop badge is not
        // touched.
        _remind[_D_Mall.Id_DailyReward].SetActive(Uinfo.Instance.DailyReward.IsAvaliable());
        _remind[_D_Mall.Id_ShipFactory].SetActive(Uinfo.Instance.ShipShop.IsAvailable());
    }
}
