/*
 * Drives a ranking activity screen: it shows a countdown, the player's own rank row, a list of
 * ranked entries and a slide-in rank reward panel. OnCreate caches the UI parts, loads the
 * activity data and subscribes to activity update and per-second time events. On every display,
 * OnShow resets the layout, asks the activity data to refresh and redraws. UpdateUi redraws only
 * when the broadcast id matches this activity. The reward panel is built on the first redraw and
 * shown by sliding the main view up, then slid back through its close callback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using RectTransform = UnityEngine.RectTransform;
using Text = UnityEngine.UI.Text;


public class _Activity_2029_UI : ActivityUI
{
    private Text _time;
    private ListView _powerList;
    private ActInfo_2029 _actInfo;

    private int ustate;

    private int _aid = 2029;

    private RectTransform _mainView;
    private GameObject _rankReward;
    private _Activity_Rank_Inf _reward;
    private RectTransform _rootRect;
    private float _moveDistance;

    public override void OnCreate()
    {
        _time = transform.FindText("MainView/CountDown");
        _powerList = ListView.Create<_Act2029Item>(transform.Find("MainView/Scroll View"));

        _mainView = transform.Find<RectTransform>("MainView");

        _rootRect = gameObject.GetComponent<RectTransform>();
        // Slide distance is the panel's full height less 5 units, so a sliver of the main view
        // stays on screen when it is moved up.
        _moveDistance = _rootRect.rect.height - 5;

        _textRank = transform.Find<Text>("MainView/Me/rank");
        _iconUnion = new _UnionIcon(transform.Find<UnityEngine.UI.Image>("MainView/Me/Icon"));
        _textName = transform.Find<Text>("MainView/Me/name");
        _textPpt = transform.Find<Text>("MainView/Me/power");
        _textReward = transform.Find<Text>("MainView/Me/reward");
        _showRewardsBtn = transform.FindButton("MainView/Btn_Reward");

        InitData();
        InitListener();
    }


    public override void OnShow()
    {
        // Undoes any slide left open from the previous display, so the reward panel starts hidden.
        _mainView.localPosition = Vector3.zero;
        // A vertical normalized position of 1 is the top, so the list always reopens at the first
        // rank.
        _powerList.ScrollRect.verticalNormalizedPosition = 1;
        _actInfo.RefreshAct();
        UpdateUi(_aid);
    }

    private void InitData()
    {
        ustate = Uinfo.Instance.Player.Info.ustate;
        _actInfo = (ActInfo_2029) ActivityManager.Instance.GetActivityInfo(_aid);
    }


    private void InitListener()
    {
        EventCenter.Instance.UpdateActivityUI.AddListener(UpdateUi);
        TimeManager.Instance.TimePassSecond += UpdateTime;
        _showRewardsBtn.onClick.AddListener(CheckRankReward);
    }

    private void UpdateTime(long stamp)
    {
        DateTime startTime = TimeManager.ToServerDateTime(_actInfo._data.startts);

        // While the server time is before the start stamp, only the opening date and hour are
        // shown.
        if (stamp - _actInfo._data.startts < 0)
        {
            _time.text = string.Format(Lang.Get("{0}年{1}月{2}日{3}点开启"), startTime.Year, startTime.Month, startTime.Day,
                startTime.Hour);
            return;
        }

        if (_actInfo.LeftTime >= 0)
        {
            // Worked example: LeftTime 90061 seconds gives 1 day, 1 hour, 1 minute, 1 second.
            TimeSpan t = new TimeSpan(0, 0, (int) _actInfo.LeftTime);
            _time.text = string.Format(Lang.Get("活动倒计时 {0}天{1}小时{2}分{3}秒"), t.Days, t.Hours, t.Minutes, t.Seconds);
            return;
        }

        _time.text = Lang.Get("活动已经结束");
    }

    public void UpdateUi(int aid)
    {
        if (aid == _aid)
        {
            P_Act2029DataList data = _actInfo._data2029;

            //update Me
            P_Act2029Item myrank = data.my_rank;
            _textRank.text = $"{myrank.rank}";
            _iconUnion.SetUnion(ustate);
            _textName.text = Uinfo.Instance.Player.Info.uname;
            _textPpt.text = $"{myrank.upower_history}";
            // GetRankLv returns 0 for a rank with no reward tier, which shows a placeholder
            // instead of a tier number.
            _textReward.text = _actInfo.GetRankLv(myrank.rank) == 0
                ? Lang.Get("暂无")
                : string.Format(Lang.Get("{0}档"), _actInfo.GetRankLv(myrank.rank));

            // The list is cleared and rebuilt in full on each update, so entries never accumulate
            // across refreshes.
            _powerList.Clear();
            for (int i = 0; i < data.rank_list.Count; i++)
            {
                int rank = _actInfo._data2029.rank_list[i].rank;
                _powerList.AddItem<_Act2029Item>().Refresh(data.rank_list[i], ustate, rank, _actInfo.GetRankLv(rank));
            }

            RefreshRankReward();
        }
    }


    private Text _textRank;
    private _UnionIcon _iconUnion;
    private Text _textName;
    private Text _textPpt;
    private Text _textReward;
    private UnityEngine.UI.Button _showRewardsBtn;

    private void RefreshRankReward()
    {
        string desc = Lang.Get("排名结算后 可获取相应奖励");
        // The player's reward tier is passed to the panel along with the claim state, the open
        // flag and the claim callback.
        int level = _actInfo.GetRankLv(_actInfo._data2029.my_rank.rank);
        DateTime time = TimeManager.ToServerDateTime(_actInfo.freshts);
        string str = string.Format(Lang.Get("{0}开启奖励"), time.ToString("MM/dd HH:mm\n"));
        // The reward panel is instantiated only once and reused on later refreshes.
        if (_rankReward == null)
        {
            _rankReward =
                GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("Activity/_Activity_Rank_Inf"), _mainView);
            // The panel is placed below the main view by half the root height. It scrolls into
            // view when the main view moves up.
            _rankReward.transform.localPosition = new Vector3(0, -_rootRect.rect.height / 2 + 3, 0);
            _reward = _rankReward.AddBehaviour<_Activity_Rank_Inf>();
            _reward.SetCloseCb(CloseRankReward);
        }

        _reward.OnShow(_actInfo._rewardData, desc, level, str, _actInfo.isOpen(),
            _actInfo.GetAct2029Reward, _actInfo._data2029.my_rank.hasGet);
    }

    private void CheckRankReward()
    {
        // Both slides use 0.5 second tweens to move between 0 and _moveDistance.
        _mainView.DOLocalMoveY(_moveDistance, 0.5f);
    }

    private void CloseRankReward()
    {
        _mainView.DOLocalMoveY(0, 0.5f);
    }
}
