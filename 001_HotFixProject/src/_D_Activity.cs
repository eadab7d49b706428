/*
 * Lists the activities from ActivityManager as tabs and shows one page at a time. OnShow stores
 * the aid, rebuilds the tabs and calls Select. Select closes the current custom page, hides the
 * common page, then shows a cached or newly loaded custom page or fills the common page. Custom
 * pages are built once per aid and kept, hidden, under _pageRoot. The listeners from OnCreate
 * rebuild the tabs when activities change and tick the common countdown each second, but only
 * while this dialog is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Event centre: a tab per running activity (title from cfg_act, red point while a reward can be
/// taken) and the page of the chosen one. Activities with their own page (2019 tasks, 2029 power
/// rank, 2033 lottery and gift shop) load it from "Activity/_Activity_{aid}_UI"; the others show
/// their title, description and time left. OnShow() opens the first activity, OnShow(aid) that one.
/// </summary>
public class _D_Activity : Dialog
{
    private ListView _tabs;
    private Transform _pageRoot;
    private GameObject _commonPage;
    private Text _textTitle;
    private Text _textDesc;
    private Text _textTime;

    /// <summary>
    /// One instantiated page per aid. Pages are hidden, not destroyed, when another tab is chosen,
    /// so a second visit reuses them.
    /// </summary>
    private readonly Dictionary<int, ActivityUI> _pages = new Dictionary<int, ActivityUI>();
    /// <summary>
    /// The custom page on screen. It is null while the common page or nothing is shown.
    /// </summary>
    private ActivityUI _current;
    /// <summary>
    /// The chosen activity. RefreshTabs reads it to mark the selected tab, and RefreshCommonTime
    /// reads it for the countdown.
    /// </summary>
    private int _aid;

    protected override void InitRef()
    {
        _tabs = ListView.Create<Tab>(transform.Find("Main/Tabs"));
        _pageRoot = transform.Find("Main/Pages");
        _commonPage = transform.Find("Main/Pages/Common").gameObject;
        _textTitle = transform.FindText("Main/Pages/Common/Title", true);
        _textDesc = transform.FindText("Main/Pages/Common/Desc", true);
        _textTime = transform.FindText("Main/Pages/Common/Time", true);
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.UpdateAllActivity.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_Activity")) RefreshTabs();
        });
        EventCenter.Instance.RemindActivity.AddListener((aid, remind) =>
        {
            if (DialogManager.IsDialogShown("_D_Activity")) RefreshTabs();
        });
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (_commonPage.activeSelf && DialogManager.IsDialogShown("_D_Activity"))
            {
                RefreshCommonTime();
            }
        };
    }

    public void OnShow()
    {
        var list = ActivityManager.Instance.GetActivityList();
        // With no running activities, 0 is passed on.
        OnShow(list.Count > 0 ? list[0]._aid : 0);
    }

    public void OnShow(int aid)
    {
        // Stored before RefreshTabs so the new tab list marks the right tab.
        _aid = aid;
        RefreshTabs();
        Select(aid);
    }

    private void RefreshTabs()
    {
        _tabs.Clear();
        foreach (ActivityInfo info in ActivityManager.Instance.GetActivityList())
        {
            _tabs.AddItem<Tab>().Refresh(info, info._aid == _aid, this);
        }
    }

    private void Select(int aid)
    {
        _aid = aid;
        // The old page gets its OnClose before it is hidden and before another page is shown.
        if (_current != null)
        {
            _current.OnClose();
            _current.gameObject.SetActive(false);
            _current = null;
        }
        _commonPage.SetActive(false);
        ActivityInfo info = ActivityManager.Instance.GetActivityInfo(aid);
        // An aid with no activity info leaves both the custom and the common page hidden.
        if (info == null)
        {
            return;
        }
        _current = GetPage(aid);
        if (_current != null)
        {
            _current.gameObject.SetActive(true);
            _current.SetAid(aid);
            _current.OnShow();
        }
        else
        {
            cfg_act cfg = Cfg.Act.GetData(aid);
            _commonPage.SetActive(true);
            _textTitle.text = cfg != null ? cfg.act_title : "";
            _textDesc.text = info._desc;
            RefreshCommonTime();
        }
        // Marks the selected tab in place, since tab clicks call Select directly without
        // rebuilding the list.
        foreach (ListItem item in _tabs._listItems)
        {
            ((Tab)item).SetSelected(((Tab)item).Aid == aid);
        }
    }

    private void RefreshCommonTime()
    {
        ActivityInfo info = ActivityManager.Instance.GetActivityInfo(_aid);
        if (info == null) return;
        // A negative LeftTime shows the ended text instead of a countdown.
        _textTime.text = info.LeftTime >= 0
            ? Lang.Get("活动倒计时") + " " + GLobal.TimeFormat((float)info.LeftTime, false, true)
            : Lang.Get("活动已经结束");
    }

    private ActivityUI GetPage(int aid)
    {
        ActivityUI page;
        if (_pages.TryGetValue(aid, out page))
        {
            return page;
        }
        // Only these three aids have a page of their own; any other aid returns null and gets the
        // common page.
        if (aid != 2019 && aid != 2029 && aid != 2033)
        {
            return null;
        }
        var prefab = AssetBundleLoader.Load<GameObject>("Activity/_Activity_" + aid + "_UI");
        GameObject go = Object.Instantiate(prefab, _pageRoot);
        switch (aid)
        {
            case 2019: page = go.AddBehaviour<_Activity_2019_UI>(); break;
            case 2029: page = go.AddBehaviour<_Activity_2029_UI>(); break;
            // Only 2033 can reach the default here, because the guard above lets just three aids
            // through.
            default: page = go.AddBehaviour<_Activity_2033_UI>(); break;
        }
        // Runs once per page, right after it is created, before it is cached.
        page.OnCreate();
        _pages[aid] = page;
        return page;
    }

    protected override void OnClose()
    {
        // The page is notified but kept as _current and stays in the cache.
        if (_current != null)
        {
            _current.OnClose();
        }
    }

    public class Tab : ListItem
    {
        public int Aid { get; private set; }
        private Text _textName;
        private GameObject _redPoint;
        private GameObject _selected;
        private _D_Activity _owner;

        public override void OnCreate()
        {
            _textName = transform.FindText("Text", true);
            _redPoint = transform.Find("RedPoint").gameObject;
            _selected = transform.Find("Selected").gameObject;
            // The listener reads Aid and _owner when clicked, so a row reused by Refresh selects
            // its new activity.
            transform.GetComponent<Button>().onClick.SetListener(() => _owner.Select(Aid));
        }

        public void Refresh(ActivityInfo info, bool selected, _D_Activity owner)
        {
            Aid = info._aid;
            _owner = owner;
            cfg_act cfg = Cfg.Act.GetData(info._aid);
            _textName.text = cfg != null ? cfg.act_title : info._aid.ToString();
            // The red point follows IsActivityAvailable for this activity.
            _redPoint.SetActive(ActivityManager.Instance.IsActivityAvailable(info));
            SetSelected(selected);
        }

        public void SetSelected(bool selected)
        {
            _selected.SetActive(selected);
        }
    }
}
