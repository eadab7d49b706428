/*
 * Shows a two-tab dialog for one piece of ship equipment: a modify tab and a change tab. The
 * dialog is the ITabViewer of a TabViewHelper, which calls CreateTabView, ShowTabView and
 * CloseTabView as tabs change. Tab buttons and OnShow both go through ModifySwitchTab, which
 * switches tabs and then hands the stored equipment, ship id and position to the new tab. A
 * BeforeSwitchTab handler refuses the modify tab while no equipment is stored, so OnShow must
 * store its arguments before switching.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Airship_Equip : Dialog, ITabViewer
{
    /// <summary>
    /// Tab indexes double as positions in _btnTabs and _tabViews and, through the identity mapping
    /// of TabIndexToId, as tab ids.
    /// </summary>
    public const int TabIndexModify = 0;
    public const int TabIndexChange = 1;
    
    [SerializeField]
    private Button[] _btnTabs;
    
    [SerializeField]
    private GameObject[] _tabViews;

    /// <summary>
    /// Element 0 marks the selected tab button and element 1 marks the unselected one.
    /// </summary>
    [SerializeField]
    private Sprite[] _btnSprite;

    private TabViewHelper _tabHelper;
    private P_ShipEquip _equipInfo;
    private int _shipId;
    private int _pos;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _tabHelper = new TabViewHelper(this);

        for (int Count = 0; Count < _tabViews.Length; Count++ )
        {
           _tabViews[Count].SetActive(false);
        }

        for (int Count = 0; Count < _btnTabs.Length; Count++ )
        {
            // Copies the loop counter so that each listener keeps its own index. If Count were
            // captured directly, every button would see its final value, 2.
            int index = Count;
            TabUnselected(index);
             _btnTabs[Count].onClick.AddListener(() => {
 
                 if (_tabHelper.CurrentTabIndex != index) ModifySwitchTab(index);
             });
        }

         // Returns false for a switch to the modify tab while _equipInfo is null, and true for
         // every other switch.
         _tabHelper.BeforeSwitchTab += (from, to) => {
             if (to == TabIndexModify)
             {
                 if (_equipInfo == null)
                 {
                     return false;
                 }
             }
             return true;
         };
    }

    private void TabSelected(int tabIndex)
    {
        _btnTabs[tabIndex].GetComponent<Image>().sprite = _btnSprite[0];
    }

    private void TabUnselected(int tabIndex)
    {
        _btnTabs[tabIndex].GetComponent<Image>().sprite = _btnSprite[1];
    }

    public ITabView CreateTabView(int tabIndex)
    {
        switch (tabIndex)
        {
            case TabIndexModify:
                return _tabViews[tabIndex].AddBehaviour<_TabEquipModify>();
            case TabIndexChange:
                return _tabViews[tabIndex].AddBehaviour<_TabEquipChange>();
            default:
                // Any index other than the two tab constants throws.
                throw new MissingReferenceException("cannot create table, tab index = " + tabIndex);
        }
    }

    public void ShowTabView(ITabView tabView)
    {
        TabSelected(tabView.TabIndex);
        var tabItem = tabView as TabViewBase;
        if (tabItem == null) return;
        var transform = tabItem.transform;
        if (transform == null) return;
        // Activates only the view object that owns this tab's component and hides all the others.
        foreach (var view in _tabViews)
        {
            if (view == transform.gameObject)
            {
                view.SetActive(true);
            }
            else
            {
                view.SetActive(false);
            }
        }
    }

    public void CloseTabView(ITabView tabView)
    {
        TabUnselected(tabView.TabIndex);
        var tabItem = tabView as Component;
        if (tabItem != null)
        {
            tabItem.gameObject.SetActive(false);
        }
    }

    public int TabIndexToId(int tabIndex)
    {
        return tabIndex;
    }

    public int TabIdToIndex(int tabId)
    {
        return tabId;
    }

    protected override void InitRef()
    {
        _btnTabs = new Button[]{
            transform.FindButton("ScaleRoot/Bg/Btn_Tab/Btn_01"),
            transform.FindButton("ScaleRoot/Bg/Btn_Tab/Btn_02"),
        };
        _tabViews = new GameObject[]
        {
            transform.Find("ScaleRoot/Main_01").gameObject,
            transform.Find("ScaleRoot/Main_02").gameObject,
        };
        _btnSprite = new Sprite[]
        {
            AssetBundleLoader.Load<Sprite>("Button/btn_12"),
            AssetBundleLoader.Load<Sprite>("Button/btn_13")
        };
    }


    public void ModifySwitchTab(int index)
    {
        if (_tabHelper.CurrentTabIndex != index)
        {
            // When the helper returns null, no tab receives data. When the index is already
            // current, nothing is switched or refreshed.
            var tab = _tabHelper.SwitchTab(index);
            if (tab == null) return;
            switch (index)
            {
                case TabIndexModify:
                    ((_TabEquipModify)tab).OnShow(_equipInfo, _shipId);
                    break;
                case TabIndexChange:
                    ((_TabEquipChange)tab).OnShow(_equipInfo, _shipId, _pos);
                    break;
            }
        }
    }

    /// <summary>
    /// 展示界面
    /// </summary>
    /// <param name="equip">展示装备信息。为空时，打开更换页签</param>
    /// <param name="shipId">所在舰船ID</param>
    /// <param name="pos">所在部位</param>
    public void OnShow(P_ShipEquip equip, int shipId, int pos)
    {
        _equipInfo = equip;
        _shipId = shipId;
        _pos = pos;

        // Null equipment always opens the change tab, since the modify tab would be refused
        // anyway.
        if (equip == null)
        {
            ModifySwitchTab(TabIndexChange);
            return;
        }

        // If any entry from GetShipEquip(0) has the same e_id and a higher model, the change tab
        // opens instead. For equipment with e_id 5 and model 2, an entry with e_id 5 and model 3
        // picks Change, while entries of model 2 or lower leave it on Modify.
        var eqArr = Uinfo.Instance.ShipYard.GetShipEquip(0);
        for (int i = 0, imax = eqArr.Count; i < imax; i++)
        {
            var eq = eqArr[i];
            if (eq.e_id == equip.e_id && eq.model > equip.model)
            {
                ModifySwitchTab(TabIndexChange);
                return;
            }
        }
        ModifySwitchTab(TabIndexModify);
    }

    protected override void OnClose()
    {
        // Closing the dialog also closes the tab currently open in the helper.
        _tabHelper.CloseCurrentTab();
    }
}
