/*
 * Drives a shop-plus-lottery activity screen. The shop list and a lottery panel are stacked
 * vertically, and the lottery panel is parked one slide distance below the main view. A button
 * slides the main view up and the lottery up into place. The shared lottery singleton's close
 * callback slides both back. Redraws happen on activity update broadcasts for this id and on
 * OnShow. The countdown runs on each second tick and mirrors its text into the lottery panel.
 */
using System;
using DG.Tweening;
using UnityEngine;
using RectTransform = UnityEngine.RectTransform;
using Text = UnityEngine.UI.Text;
using Image = UnityEngine.UI.Image;

public class _Activity_2033_UI : ActivityUI
{
    private ActInfo_2033 _info;
    private ObjectGroup _ui;

    private int _aid = 2033;

    private RectTransform _mainView;
    private RectTransform _rootRect;
    private float _moveDistance;

    private ListView list;
    private RectTransform _LotteryUI;

    public override void OnCreate()
    {
        _ui = gameObject.GetComponent<ObjectGroup>();

        _mainView = transform.Find<RectTransform>("MainView");

        _rootRect = gameObject.GetComponent<RectTransform>();
        // The slide distance is the root height less 5. The same value both parks the lottery
        // panel below the view and drives the slides.
        _moveDistance = _rootRect.rect.height - 5;

        list = ListView.Create<_Act2033Item>(transform.Find("MainView/Scroll View"));

        _LotteryUI = _ui.Get<RectTransform>("MainLottery");
        _LotteryUI.localPosition = new Vector3(_mainView.localPosition.x, -_moveDistance, 0);

        // The lottery singleton is initialised with this screen's panel, and later redraws write
        // straight into its lock objects and labels.
        _Activity_Lottery.Inst.Init(_ui.Get<ObjectGroup>("MainLottery"));

        // The red point stays hidden until the first UpdateUi computes the remaining tickets.
        _ui.Get<GameObject>("RedPoint").SetActive(false);

        InitData();
        InitListener();
    }

    public override void OnShow()
    {
        _mainView.localPosition = Vector3.zero;

        // Re-parks the lottery panel below the view, so each display starts on the shop.
        _LotteryUI.localPosition = new Vector3(_mainView.localPosition.x, -_moveDistance, 0);

        UpdateUi(_aid);
        // The screen is marked as shown before the remind broadcast, so the reminder state
        // reflects IsAvaliable at display time.
        _info.isShow = true;
        EventCenter.Instance.RemindActivity.Broadcast(_aid, _info.IsAvaliable());
    }

    private void InitData()
    {
        _info = (ActInfo_2033) ActivityManager.Instance.GetActivityInfo(_aid);

        _ui.Get<Text>("Des").text = _info._desc;
    }

    private void InitListener()
    {
        EventCenter.Instance.UpdateActivityUI.AddListener(UpdateUi);
        TimeManager.Instance.TimePassSecond += UpdateTime;

        _ui.Get<UnityEngine.UI.Button>("Button").onClick.AddListener(DownSlide);
        _Activity_Lottery.Inst.SetCloseCb(UpSlide);
    }

    private void UpdateUi(int aid)
    {
        if (aid == _aid)
        {
            list.Clear();
            // Two passes over the shop config list entries with sell_count 0 first and the rest
            // after, each group keeping its config order.
            for (int i = 0; i < _info._info.cfg_shop.Count; i++)
            {
                if (_info._info.cfg_shop[i].sell_count == 0)
                {
                    list.AddItem<_Act2033Item>().RefreshItem(_info._info.cfg_shop[i]);
                }
            }

            for (int i = 0; i < _info._info.cfg_shop.Count; i++)
            {
                if (_info._info.cfg_shop[i].sell_count != 0)
                {
                    list.AddItem<_Act2033Item>().RefreshItem(_info._info.cfg_shop[i]);
                }
            }

            // Each lock object mirrors the is_get flag of the reward at the same index. cfg_reward
            // must have at least as many entries as there are locks.
            for (int i = 0; i < _Activity_Lottery.Inst._lock.Length; i++)
            {
                _Activity_Lottery.Inst._lock[i].SetActive(_info._info.cfg_reward[i].is_get);
            }

            // The red point is shown whenever LeftTickets is nonzero.
            _ui.Get<GameObject>("RedPoint").SetActive(_info.LeftTickets() != 0);

            _Activity_Lottery.Inst._LeftTime.text = string.Format(Lang.Get("抽奖剩余次数: {0}"), _info.LeftTickets());
        }
    }

    private void UpdateTime(long stamp)
    {
        DateTime startTime = TimeManager.ToServerDateTime(_info._data.startts);
        if (stamp - _info._data.startts < 0)
        {
            _ui.Get<Text>("Time").text = string.Format(Lang.Get("{0}年{1}月{2}日{3}点开启"), startTime.Year, startTime.Month,
                startTime.Day, startTime.Hour);
            // Every time text is written to both this screen's label and the lottery panel's
            // label, so both agree.
            _Activity_Lottery.Inst._ActTime.text = string.Format(Lang.Get("{0}年{1}月{2}日{3}点开启"), startTime.Year, startTime.Month,
                startTime.Day, startTime.Hour);
            return;
        }

        if (_info.LeftTime >= 0)
        {
            TimeSpan t = new TimeSpan(0, 0, (int) _info.LeftTime);
            _ui.Get<Text>("Time").text =
                string.Format(Lang.Get("活动倒计时 {0}天{1}小时{2}分{3}秒"), t.Days, t.Hours, t.Minutes, t.Seconds);
            _Activity_Lottery.Inst._ActTime.text =
                string.Format(Lang.Get("活动倒计时 {0}天{1}小时{2}分{3}秒"), t.Days, t.Hours, t.Minutes, t.Seconds);
            return;
        }

        _ui.Get<Text>("Time").text = Lang.Get("活动已经结束");
        _Activity_Lottery.Inst._ActTime.text = Lang.Get("活动已经结束");
    }

    private void DownSlide()
    {
        // Killing running tweens first stops a half-finished slide from fighting the new one on
        // quick repeated taps.
        _mainView.DOKill();
        _LotteryUI.DOKill();
        _mainView.DOLocalMoveY(_moveDistance, 0.5f);
        _LotteryUI.DOLocalMoveY(0, 0.5f);
    }

    private void UpSlide()
    {
        _mainView.DOKill();
        _LotteryUI.DOKill();
        _mainView.DOLocalMoveY(0, 0.5f);
        _LotteryUI.DOLocalMoveY(-_moveDistance, 0.5f);
    }
}
