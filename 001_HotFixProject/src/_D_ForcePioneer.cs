/*
 * Shows the Slxf event: a countdown, the first mission with its reward list and claim button, and
 * the other missions as SlxfListItem rows. OnShow and every SlxfRefresh event redraw both lists,
 * but only while the event is open. TimePassSecond updates the countdown each second.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_ForcePioneer : Dialog
{
    private Text _time;
    private Text _desc;
    private ListView _listView1;
    private ListView _listView2;
    private Button _getBtn;
    private Text _getText;
    private Button _close; 
    private Image _getReward;
    protected override void InitRef()
    {
        _time = transform.Find("Main/Text_time").GetComponent<Text>();
        _getBtn = transform.Find("Main/GetBtn").GetComponent<Button>();
        // _getBtn and _getReward sit on the same object, so RefreshView1 switches the button state
        // and its image together.
        _getReward = transform.Find("Main/GetBtn").GetComponent<Image>();
        _getText = transform.Find("Main/GetBtn/Text").GetComponent<Text>();
        _close = transform.Find("bg").GetComponent<Button>();
        _desc = transform.Find("Main/Scroll View/Viewport/Text_desc").GetComponent<Text>();
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _listView1 = ListView.Create<_ActRewardItem>(transform.Find("Main/ScrollRect1"));
        _listView2 = ListView.Create<SlxfListItem>(transform.Find("Main/ScrollRect2"));
        // Registered once in OnCreate. A refresh event that arrives while the event is closed
        // leaves the current content unchanged.
        EventCenter.Instance.SlxfRefresh.AddListener(() =>
        {
            if (Uinfo.Instance.Slxf.IsOpen())
            {
                RefreshView1();
                RefreshView2();
               
            }
        });
        _close.onClick.AddListener(Close);
        TimeManager.Instance.TimePassSecond += UpdataTime;
    }

    public void OnShow()
    {
        if (Uinfo.Instance.Slxf.IsOpen())
        {
            RefreshView1();
            RefreshView2();
            UpdataTime(TimeManager.ServerTimestamp);
           
        }
    }

    private void UpdataTime(long st)
    {
        var endTime = Uinfo.Instance.Slxf.GetEndTime();
   
        // The remaining seconds are split by TimeSpan: 90061 seconds shows 1 day, 1 hour, 1 minute
        // and 1 second. Once endTime is at or before the server time, the ended text is shown.
        if (endTime> st)
        {
            var time = new TimeSpan(0, 0, (int)(endTime - st));
            _time.text = string.Format(Lang.Get("活动倒计时 {0}天{1}小时{2}分{3}秒"), time.Days, time.Hours, time.Minutes, time.Seconds);
        }
        else
        {
            _time.text =Lang.Get("活动已经结束");
        }
    }
    void RefreshView2()
    {
        _listView2.Clear();
        var list = Uinfo.Instance.Slxf.GetSlxfMission();
        // Starts at index 1, so the mission at index 0 is not added here. Because the callback is
        // null, a row's claim button only sends the reward request.
        for (int i = 1; i < list.Count; i++)
        {
        
            _listView2.AddItem<SlxfListItem>().Refresh(list[i], null);
        }
    }

    void RefreshView1()
    {

        _listView1.Clear();
        var info = Uinfo.Instance.Slxf.GetFirstSlxfMission();
        // With no first mission, the reward list stays cleared and the description and button keep
        // their previous state.
        if (info == null)
        {
            return;
        }
        _desc.text = Cfg.Slxf.GetData(info.tid).mission_desc;
        string str = Cfg.Slxf.GetData(info.tid).reward;
        P_Item3[] items = GlobalUtils.ParseItem3(str);
        for (int i = 0; i < items.Length; i++)
        {
            _listView1.AddItem<_ActRewardItem>().Refresh(items[i]);
        }

        // The button is claimable only when get_reward is 0 and finished is 1. A get_reward of 1
        // shows the claimed state. Any other case disables the button and keeps its current
        // sprite.
        if (info.get_reward == 0 && info.finished == 1)
        {
            _getBtn.interactable = true;
            _getReward.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_31");
            _getText.text = Lang.Get("领取");
        }
        else if (info.get_reward == 1)
        {
            _getBtn.interactable = false;
            _getReward.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_17");
            _getText.text = Lang.Get("已领取");
        }
        else
        {
            _getBtn.interactable = false;
            _getText.text = Lang.Get("未达成");
        }
        // The listener captures the info from this refresh, so a click claims the mission shown at
        // the most recent refresh.
        _getBtn.SetListener(() =>
        {
            Uinfo.Instance.Slxf.GetSlxfReward(info.tid);
        });
    }
   




}
