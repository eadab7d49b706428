/*
 * Bag dialog with two tabs, each with its own content RectTransform and ListView inside one shared
 * ScrollRect. OnTabSwitch points the ScrollRect at the chosen tab's content. Tab 0 lists items of
 * types 1 and 3 with a positive count, four per row; tab 1 lists type 2 items, one per row.
 * _tabsFlag marks which tabs are up to date, so an item update rebuilds only the current tab and
 * leaves the others for their next switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_Bag : DialogWithTabs
{
    private ScrollRect _scrollRect;
    private Transform _listItemModel;
    private RectTransform[] _listContents;
    private Button[] _tabBtns;
    private ListView[] _listViews;
    private _OpenlistEffect[] _openlistEffects;
    /// <summary>
    /// true means the tab's list is current; false means it is rebuilt when next switched to.
    /// </summary>
    private bool[] _tabsFlag;

    protected override void InitRef()
    {
        _listContents = new RectTransform[2];
        _tabBtns = new Button[2];
        _scrollRect = transform.Find<ScrollRect>("Tap_T1/Scroll_root", true);
        string path = "Tap_T1/Scroll_root/Viewport/ContentsAll";
        _listItemModel = transform.Find<Transform>(path + "/Content_1/List_01", true);
        _listContents[0] = transform.Find<RectTransform>(path + "/Content_1", true);
        _listContents[1] = transform.Find<RectTransform>(path + "/Content_2", true);
        _tabBtns[0] = transform.Find<Button>("Btn_Tap/Btn_01", true);
        _tabBtns[1] = transform.Find<Button>("Btn_Tap/Btn_02", true);
        _openlistEffects = new _OpenlistEffect[2]
            {
                new _OpenlistEffect(transform.Find<Transform>("Tap_T1/Scroll_root/Viewport/ContentsAll/Content_1", true)),
                new _OpenlistEffect(transform.Find<Transform>("Tap_T1/Scroll_root/Viewport/ContentsAll/Content_2", true))
            };
        _tabsFlag = new bool[3] { true, true, true };
    }

    #region Override

    protected override void OnCreate()
    {
        helpType = HelpType.Bag;
        base.OnCreate();

        int col = _listContents.Length;
        _listViews = new ListView[col];
        for (int i = 0; i < col; i++)
        {
            var scrollView = _listContents[i].parent.parent;
            _listViews[i] = ListView.Create<_BagItem>(scrollView.GetComponent<ScrollRect>(), _listContents[i], _listItemModel.gameObject);
        }

        for (int i = 0; i < _tabBtns.Length; i++)
        {
            RegisterTab(_listContents[i].gameObject.AddBehaviour<TabViewBase>(), _tabBtns[i]);
        }
        InitListener();
    }

    protected override void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {
        // Scrolls to the top and retargets the shared ScrollRect before the newly shown content
        // plays its open effect.
        _scrollRect.verticalNormalizedPosition = 1f;
        _scrollRect.content = _listContents[newTabIndex];
        _openlistEffects[newTabIndex].StartEff();
        if (!_tabsFlag[newTabIndex])
        {
            RefreshTab(newTabIndex, true);
            _tabsFlag[newTabIndex] = true;
        }
    }

    private void InitListener()
    {
        // While showing, only the current tab is rebuilt, without effect, and all others are
        // marked stale. When closed, nothing happens because OnShow rebuilds anyway.
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
            {
                if (IsShowing)
                {
                    for (int i = 0; i < _tabsFlag.Length; i++)
                    {
                        if (i == TabHelper.CurrentTabIndex)
                        {
                            _tabsFlag[i] = true;
                        }
                        else
                        {
                            _tabsFlag[i] = false;
                        }
                    }
                    RefreshTab(TabHelper.CurrentTabIndex, false);
                }
            });
    }
    #endregion

    private List<P_ItemInBag> _propList = new List<P_ItemInBag>();

    private const int numCol = 4;

    /// <summary>
    /// Marks only the requested tab as fresh, so the other tab rebuilds the first time it is
    /// selected.
    /// </summary>
    public void OnShow(int tab = 0)
    {
        SwitchTab(tab);
        for (int i = 0; i < _tabsFlag.Length; i++)
        {
            if (i == tab)
            {
                _tabsFlag[i] = true;
            }
            else
            {
                _tabsFlag[i] = false;
            }
        }
        RefreshTab(tab, true);
        _openlistEffects[tab].StartEff();
        _scrollRect.verticalNormalizedPosition = 1f;
    }

    private void RefreshTab(int index, bool showEffect)
    {
        // Any index outside 0 to 2 throws before the lists are touched.
        if (index < 0 || index > 2)
        {
            throw new Exception("index should in [0,2]");
        }
        _listViews[index].Clear();
        var listView = _listViews[index];
        var source = Uinfo.Instance.Bag.Infos.item;
        // Sorting descending by the negated sequence gives ascending sequence. For example, seq 3,
        // 1, 2 becomes 1, 2, 3.
        source = source.OrderByDescending((item) => -Cfg.Item.GetItemSeq(item.itemid)).ToList();
        _propList.Clear();
        for (int i = 0; i < source.Count; i++)
        {
            var info = source[i];
            if (Cfg.Item.GetItemData(info.itemid).show_in_bag == 1)
            {
                // Item types 1 to 3 map to tab indices 0 to 2; any other type throws.
                int tabIndex = (int)info.type - 1;
                if (tabIndex < 0 || tabIndex > 2)
                {
                    throw new Exception(string.Format("Udefiend item type, item={0}, type={1} ", info.itemid, info.type));
                }
                if (index == 1 && tabIndex == 1)
                { // ship tab
                    _BagItem item = listView.AddItem<_BagItem>();
                    item.Refresh(info.itemid, info.count);
                    if (showEffect)
                    {
                        item.transform.localScale = new Vector3(0, 1, 1);
                    }
                }
                else if (index == 0)
                {
                    if (tabIndex == 0 || tabIndex == 2)
                    {
                        if (info.count > 0)
                        {
                            _propList.Add(info);
                        }
                    }
                }
            }
        }
        if (index == 0)
        {
            // This is the ceiling of count / 4. Nine items give three rows and eight give two.
            // Each row gets the whole list and its row index.
            int rowCount = _propList.Count % numCol == 0 ? _propList.Count / numCol : _propList.Count / numCol + 1;

            for (int i = 0; i < rowCount; ++i)
            {
                var item = listView.AddItem<_BagItem>();
                item.Refresh(_propList, i);
            }
        }
    }

    public override bool IsFullScreen()
    {
        return true;
    }
}
