/*
 * Adds tab switching to Dialog. OnCreate creates a TabViewHelper, subclasses pair each tab view
 * with a button through RegisterTab, and button clicks go through SwitchTab to the helper. As
 * ITabViewer it shows or hides views and restyles their buttons by TabIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文件名    ：DialogWithTabs.cs
/// 创建日期  ：2016年8月3日
/// 文件功能  ：带Tab的Dialog，子类实现TabViewWithTab,就可以做到通过Tab切换子视图
/// </summary>
public abstract class DialogWithTabs : Dialog, ITabViewer
{
    protected List<Button> tabBtns = new List<Button>();
    protected List<ITabView> tabViews = new List<ITabView>();

    protected TabViewHelper TabHelper;

    protected override void OnCreate()
    {
        TabHelper = new TabViewHelper(this);
        TabHelper.OnTabSwitch += OnTabSwitch;
    }

    public virtual void SwitchTab(int tabIndex)
    {
        TabHelper.SwitchTab(tabIndex).OnShow();
    }

    /// <summary>
    /// Next tab index; it counts registered tabs, so positions in tabBtns and tabViews stay
    /// aligned.
    /// </summary>
    int count = 0;
    /// <summary>
    /// 将tabViews和tabBtns组合在一起
    /// </summary>
    /// <param name="tab"></param>
    /// <param name="tabBtn"></param>
    protected void RegisterTab(ITabView tab, Button tabBtn)
    {
        tabViews.Add(tab);
        tabBtns.Add(tabBtn);
        // Copied into a local so each click handler keeps its own index; capturing the field would
        // make every button switch to the latest count.
        var index = count;
        tabBtn.onClick.AddListener(() =>
        {
            SwitchTab(index);
        });
        ++count;
        // Requires TabHelper, so OnCreate must have run before any RegisterTab call.
        TabHelper.ResetTab(tab);
    }

    /// <summary>
    /// 具体子类可以选择实现
    /// </summary>
    /// <param name="oldTabIndex"></param>
    /// <param name="newTabIndex"></param>
    protected virtual void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {

    }

    /// <summary>
    /// 初始化时创建Tab
    /// </summary>
    /// <param name="tabIndex"></param>
    /// <returns></returns>
    public virtual ITabView CreateTabView(int tabIndex)
    {
        return tabViews[tabIndex];
    }

    /// <summary>
    /// 显示该tab所对应的视图
    /// </summary>
    /// <param name="tabView"></param>
    public virtual void ShowTabView(ITabView tabView)
    {
        int tabIndex = tabView.TabIndex;

        tabBtns[tabIndex].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_12");
        tabBtns[tabIndex].GetComponentInChildren<Text>().color = Color.white;

        // Views that are not Components are shown through their TabViewBase transform.
        var com = tabView as Component;
        if (com != null)
        {
            com.gameObject.SetActive(true);
        }
        else
        {
            var tabView1 = tabView as TabViewBase;
            tabView1.transform.gameObject.SetActive(true);
        }
    }

    public virtual void CloseTabView(ITabView tabView)
    {
        int tabIndex = tabView.TabIndex;
        tabBtns[tabIndex].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_13");
        // Inactive tab text is RGB 126, 229, 255 in 0-255 terms, while the active tab uses white.
        tabBtns[tabIndex].GetComponentInChildren<Text>().color = new Color(126f / 255, 229f / 255, 1f);

        var tabView1 = tabView as TabViewBase;
        tabView1.transform.gameObject.SetActive(false);
    }

    public virtual int TabIndexToId(int tabIndex)
    {
        // Identity mapping by default; subclasses override both methods when tab ids differ from
        // positions.
        return tabIndex;
    }

    public virtual int TabIdToIndex(int tabId)
    {
        return tabId;
    }
}
