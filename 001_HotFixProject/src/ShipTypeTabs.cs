/*
 * Manages ship-type tabs: each content RectTransform gets a TabViewBase behaviour, and each button
 * reports its index through the callback given to Create. ShowTabView and CloseTabView switch a
 * button between the highlighted and normal sprite, icon and text color. They also activate or
 * deactivate the matching content. Tab ids and indexes are the same number.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipTypeTabs : ITabViewer
{
    /// <summary>
    /// 空容器，用于页面切换时显示/隐藏
    /// 无实际意义
    /// </summary>
    [Tooltip("空容器，用于页面切换时显示/隐藏,无实际意义")]
    [SerializeField]
    RectTransform[] _listContents;

    TabViewBase[] _tabs;
    public RectTransform[] ListContents { get { return _listContents; } }

    public TabViewHelper TabHelper { get; private set; }

    Transform transform;

    /// <summary>
    /// 按钮高亮背景
    /// </summary>
    [Tooltip("高亮按钮背景")]
    [SerializeField]
    Sprite _highlightBtnBg;
    /// <summary>
    /// 按钮未高亮背景
    /// </summary>
    [Tooltip("普通按钮背景")]
    [SerializeField]
    Sprite _normalBtnBg;

    [SerializeField]
    Button[] _tabBtns;

    public ShipTypeTabs(RectTransform[] contents, Button[] btns)
    {
        _listContents = contents;
        // btns is indexed by the same tab index as contents, so the button at position i belongs
        // to the content at position i.
        _tabs = new TabViewBase[contents.Length];
        for (int i = 0; i < contents.Length; i++)
        {
            _tabs[i] = contents[i].gameObject.AddBehaviour<TabViewBase>();
        }
        _tabBtns = btns;

        _highlightBtnBg = AssetBundleLoader.Load<Sprite>("Button/btn_49");
        _normalBtnBg = AssetBundleLoader.Load<Sprite>("Button/btn_48");
    }

    public virtual void Create(System.Action<int> callback)
    {
        TabHelper = new TabViewHelper(this);

        for (int i = 0; i < _tabBtns.Length; i++)
        {
            Button btn = _tabBtns[i];

            // Copies the loop variable so that each listener captures its own index rather than
            // the shared loop variable.
            int tabIndex = i;
            btn.onClick.AddListener(() =>
            {
                if (callback != null)
                    callback(tabIndex);
            });
        }
    }

    public virtual ITabView CreateTabView(int tabIndex)
    {
        return _tabs[tabIndex];
    }

    public virtual void ShowTabView(ITabView tabView)
    {
        int tabIndex = tabView.TabIndex;
        Button btn = _tabBtns[tabIndex];
        //高亮
        btn.image.sprite = _highlightBtnBg;

        //图标高亮
        if (tabIndex > 0)
        {
            // Tab 0 keeps its own icon; other tabs swap to the ship-type icon for their index,
            // highlighted here and normal in CloseTabView.
            btn.transform.Find<Image>("Image").sprite = Cfg.Ship.GetShipTypeIcon(tabIndex, true);
        }

        _tabBtns[tabIndex].GetComponentInChildren<Text>().color = Color.white;

        var tabComponent = tabView as Component;
        if (tabComponent != null)
        {
            tabComponent.gameObject.SetActive(true);
        }
        else
        {
            // Views that are not Components are treated as TabViewBase and toggled through their
            // transform.
            var tab = tabView as TabViewBase;
            tab.transform.gameObject.SetActive(true);
        }
    }

    public virtual void CloseTabView(ITabView tabView)
    {
        var tabIndex = tabView.TabIndex;

        var btn = _tabBtns[tabIndex];

        btn.image.sprite = _normalBtnBg;
        if (tabIndex > 0)
        {
            btn.transform.Find<Image>("Image").sprite = Cfg.Ship.GetShipTypeIcon(tabIndex, false);
        }

        // An inactive tab's text goes back to a fixed RGB color, while the active tab's text is
        // white.
        btn.GetComponentInChildren<Text>().color = new Color(0.2627451f, 0.88235295f, 0.93333334f, 1f);

        var tabComponent = tabView as Component;
        if (tabComponent != null)
        {
            tabComponent.gameObject.SetActive(false);
        }
        else
        {
            var tab = tabView as TabViewBase;
            tab.transform.gameObject.SetActive(false);
        }
    }

    public int TabIndexToId(int tabIndex)
    {
        // Identity mapping: tab id 2 is index 2, and TabIdToIndex does the same in reverse.
        return (tabIndex);
    }

    public int TabIdToIndex(int tabId)
    {
        return (tabId);
    }
}
