/*
 * Switches between the tab views of an ITabViewer, creating each view lazily on first show and
 * caching it by tab index. SwitchTab asks BeforeSwitchTab for permission, closes the current view,
 * shows the new one, then reports the old and new indexes to OnTabSwitch; an index of -1 means no
 * tab is open.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Tab 切换处理程序
/// </summary>
public class TabViewHelper
{
    /// <summary>
    /// Tab父节点
    /// </summary>
    private ITabViewer Viewer;

    /// <summary>
    /// 当前Tab下标
    /// </summary>
    public int CurrentTabIndex
    {
        get { return _curTabIndex; }
        private set { _curTabIndex = value; }
    }

    /// <summary>
    /// 切换之后的事件
    /// </summary>
    public Action<int, int> OnTabSwitch { get; set; }

    /// <summary>
    /// 切换之前的事件
    /// </summary>
    public Func<int, int, bool> BeforeSwitchTab;

    private Dictionary<int, ITabView> TabViews = new Dictionary<int, ITabView>();
    private int _curTabIndex = -1;

    public TabViewHelper(ITabViewer viewer)
    {
        Viewer = viewer;
    }

    /// <summary>
    /// 切换页
    /// </summary>
    public ITabView SwitchTab(int tabIndex)
    {
        // Re-selecting the current tab skips both callbacks and returns the cached view.
        if (tabIndex == CurrentTabIndex)
        {
            // 切换到当前的标签下
            return FindTabViewWithIndex(tabIndex);
        }
        bool canSwitch = true;

        // 切换之前
        if (BeforeSwitchTab != null)
        {
            canSwitch = BeforeSwitchTab(CurrentTabIndex, tabIndex);
        }
        if (!canSwitch)
        {
            // A veto returns null and leaves the current tab open.
            return null;
        }

        // Saved first because CloseCurrentTab resets CurrentTabIndex to -1.
        int oldIndex = CurrentTabIndex;

        CloseCurrentTab();
        // Must be set before ShowCurrentTab, which creates or finds the view for CurrentTabIndex.
        CurrentTabIndex = tabIndex;
        ShowCurrentTab();

        // 切换之后
        if (OnTabSwitch != null)
        {
            OnTabSwitch(oldIndex, CurrentTabIndex);
        }

        return FindTabViewWithIndex(CurrentTabIndex);
    }

    /// <summary>
    /// 创建tab
    /// </summary>
    private ITabView CreateTab()
    {
        // Reached only when no view is cached for this index, so the Add below meets no duplicate
        // key and OnCreate runs once per index.
        ITabView tabView = Viewer.CreateTabView(CurrentTabIndex);
        tabView.TabId = Viewer.TabIndexToId(CurrentTabIndex);
        tabView.TabIndex = CurrentTabIndex;

        // 加入缓存
        TabViews.Add(CurrentTabIndex, tabView);

        tabView.OnCreate();

        return tabView;
    }

    /// <summary>
    /// 激活标签
    /// </summary>
    public void ShowCurrentTab()
    {
        if (CurrentTabIndex >= 0)
        {
            ITabView tabView = FindTabViewWithIndex(CurrentTabIndex);
            if (tabView == null)
            {
                tabView = CreateTab();
            }
            Viewer.ShowTabView(tabView);
        }
    }

    /// <summary>
    /// 关闭标签
    /// </summary>
    public void CloseCurrentTab()
    {
        if (CurrentTabIndex >= 0)
        {
            ITabView tabView = FindTabViewWithIndex(CurrentTabIndex);
            if (tabView != null)
            {
                Viewer.CloseTabView(tabView);
                // Views stay cached after closing, so reopening reuses them without another
                // OnCreate.
                tabView.OnClose();
            }

            CurrentTabIndex = -1;
        }
    }

    /// <summary>
    /// 找到tabview
    /// </summary>
    public ITabView FindTabViewWithIndex(int tabIndex)
    {
        ITabView view;
        TabViews.TryGetValue(tabIndex, out view);

        return view;
    }

    /// <summary>
    /// 通过Id找到tabview
    /// </summary>
    public ITabView FindTabViewWithId(int tabId)
    {
        // Linear scan returning the first cached view with a matching TabId, or null.
        foreach (var kv in TabViews)
        {
            if (kv.Value.TabId == tabId)
            {
                return kv.Value;
            }
        }

        return null;
    }

    public void ResetTab(ITabView tab)
    {
        // Closes the view without OnClose and keeps it cached.
        Viewer.CloseTabView(tab);
    }

    public void SetTabCanSwitch()
    {
        // Forgets the current tab without closing it, so the next SwitchTab to that index runs the
        // full show path.
        CurrentTabIndex = -1;
    }
}
