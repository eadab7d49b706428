/*
 * Drives a ten-slot lottery wheel panel for activity 2033 through a lazily created singleton. Init
 * must run first: it loads the activity info, wires the lottery and confirm buttons, lays out the
 * slots and animates them into place. A lottery click asks the server for a result and rebuilds
 * the list of slots not yet won. When more than one such slot remains, a coroutine steps a
 * highlight around them, speeding up and then slowing down until it lands on the server's index.
 * ShowReward then animates the won item and adds it to the player.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class _Activity_Lottery
{
    private ObjectGroup UI;
    private ActInfo_2033 info;
    private bool _canClick;
    /// <summary>
    /// Local positions of the ten slots, clockwise from the top-left corner, filled by
    /// SetRewardPos.
    /// </summary>
    private readonly Vector2[] _rewardPos = new Vector2[10];
    /// <summary>
    /// Number of full extra laps over the remaining slots that GetGrids adds to every spin.
    /// </summary>
    private int _circle;
    /// <summary>
    /// Peak step rate, in slots per second, that a spin accelerates toward.
    /// </summary>
    private int _speed;
    private int _stopIndex;
    /// <summary>
    /// Running step counter, used modulo LeftIndex.Count. It starts at -1 so the first step lands
    /// on position 0, and only InitData resets it, so each spin continues from where the last one
    /// stopped.
    /// </summary>
    private int _index;
    /// <summary>
    /// Steps left before the highlight stops; the coroutine counts it down.
    /// </summary>
    private int _grids;
    public static _Activity_Lottery _inst;
    /// <summary>
    /// Step-rate increase per step while a spin is accelerating.
    /// </summary>
    private int A0;
    private Image _rewardImage;
    private Image _rewardQua;
    private Text _rewardNum;
    private Sequence _seq2;
    private Sequence _seq1;
    private GameObject[] _mask;
    private GameObject[] _obj;
    public Text _ActTime;
    public Text _LeftTime;
    public GameObject[] _lock;
    private int numIndexs;
    /// <summary>
    /// Slot numbers still winnable, rebuilt before each spin; the highlight only visits these.
    /// </summary>
    private List<int> LeftIndex;
    private int[] useIndex;
    public static _Activity_Lottery Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new _Activity_Lottery();
            }
            return _inst;
        }
    }

    /// <summary>
    /// InitData must run before InitUI, which fills the arrays allocated there and reads the loaded
    /// info.
    /// </summary>
    public void Init(ObjectGroup _ui)
    {
        UI = _ui;
        InitData();
        InitListener();
        InitUI();
    }

    private void InitData()
    {
        _circle = 8;
        _speed = 90;

        _index = -1;
        A0 = 2;
        
        _mask = new GameObject[10];
        _obj = new GameObject[10];
        _lock = new GameObject[10];
        info = (ActInfo_2033)ActivityManager.Instance.GetActivityInfo(2033);
    }

    private void InitListener()
    {
        UI.Get<Button>("lottery").onClick.AddListener(StartLottory);
        UI.Get<Button>("confirm_btn").onClick.AddListener(ShowMain1);
    }

    public void SetCloseCb(Action ac)
    {
        UI.Get<Button>("UpGift").onClick.SetListener(() =>
        {
            ac();
        });
    }

    private void InitUI()
    {
        _ActTime = UI.Get<Text>("act_time");
        _LeftTime = UI.Get<Text>("left_times");

        SetRewardPos();
        _canClick = true;
        _rewardImage = UI.Get<Transform>("reward_obj").Find("icon").GetComponent<Image>();
        _rewardNum = UI.Get<Transform>("reward_obj").Find("text").GetComponent<Text>();
        _rewardQua = UI.Get<Transform>("reward_obj").Find("Img_qua").GetComponent<Image>();

        // The lock overlay shows for slots already won, and a reward count of exactly one shows no
        // count text.
        for (int i = 0; i < 10; i++)
        {
            _mask[i] = UI["Mask" + i];
            _obj[i] = UI["obj" + i];

            _lock[i] = UI["LockInf" + i];
            _lock[i].SetActive(info._info.cfg_reward[i].is_get);

            IItemForShow item = ItemHelper.CreateItemForShow(info._rewards[i].itemid, info._rewards[i].count);
            _obj[i].transform.Find("icon").GetComponent<Image>().sprite = item.GetIcon();
            _obj[i].transform.Find("Img_qua").GetComponent<Image>().sprite = SpriteConfig.GetQuaIcon(item.GetQua());
            PrzDetail.Create(_obj[i].transform.Find<Transform>("icon", true)).Refresh(item);

            Text _count = _obj[i].transform.Find("Text").GetComponent<Text>();
            if (info._rewards[i].count == 1)
            {
                _count.text = "";
            }
            else
            {
                _count.text = "x" + GLobal.NumFormat(item.GetCount());
            }

            _mask[i].SetActive(false);
        }
        TweenEffect1();
    }

    /// <summary>
    /// Finds stopIndex's position in LeftIndex (0 if it is absent) and adds _circle full laps to
    /// the offset from _index. Example: 6 slots left, target at position 4 and _index 1 give
    /// (4-1)%6 + 8*6 = 3 + 48 = 51 steps.
    /// </summary>
    private int GetGrids(int stopIndex)
    {
        int left = 0;
        for (int i = 0; i < LeftIndex.Count; i++)
        {
            if (LeftIndex[i] == stopIndex)
            {
                left = i;
            }
        }
        return (left - _index) % (LeftIndex.Count) + _circle * (LeftIndex.Count);
    }

    /// <summary>
    /// _canClick is cleared before the request. It is restored here when no tickets remain and by
    /// the coroutine when a spin ends.
    /// </summary>
    private void StartLottory()
    {
        if (_canClick)
        {
            _canClick = false;
            if (info.LeftTickets() <= 0)
            {
                Alert.Ok(Lang.Get("您已经没有抽奖券了哦~"));
                _canClick = true;
                return;
            }

            info.SendStartLottory(() =>
            {
                numIndexs = 0;
                // Counts unwon slots. With one or fewer left the spin is skipped and the reward is
                // shown at once.
                for (int i = 0; i < info._info.cfg_reward.Count; i++)
                {
                    if (!info._info.cfg_reward[i].is_get)
                    {
                        numIndexs++;
                    }
                }
                SetLeftIndex();
                _stopIndex = info.RewardIndex;
                _grids = GetGrids(_stopIndex);
                if (numIndexs > 1)
                {
                    _Scheduler.Instance.StartCoroutine(Coroutine(ShowReward));
                }
                else
                {
                    ShowReward();
                }
            });
        }

    }

    /// <summary>
    /// Starts from slots 0..9 and removes each one already won, leaving winnable slots in ascending
    /// order. Unwon slots get -1 in useIndex, which never matches, so they stay. Example: with
    /// slots 2 and 7 won, the list becomes 0,1,3,4,5,6,8,9.
    /// </summary>
    private void SetLeftIndex()
    {
        LeftIndex = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        useIndex = new int[10];
        for (int i = 0; i < info._info.cfg_reward.Count; i++)
        {
            if (info._info.cfg_reward[i].is_get)
            {
                useIndex[i] = i;
            }
            else
            {
                useIndex[i] = -1;
            }
        }
        for (int j = 0; j < useIndex.Length; j++)
        {
            if (LeftIndex.Contains(useIndex[j]))
            {
                LeftIndex.Remove(useIndex[j]);
            }
        }
    }

    /// <summary>
    /// Returns from the reward view to the main view and requests a refresh of activity 2033.
    /// </summary>
    private void ShowMain1()
    {
        UI["Main_Mask"].SetActive(true);
        UI["Main_01"].SetActive(true);
        UI["Main_02"].SetActive(false);

        //手动刷新信息
        ActivityManager.Instance.RequestUpdateActivityById(2033);
    }

    /// <summary>
    /// Each loop waits 1/nowV seconds, advances one step, lights the new slot's mask and clears the
    /// previous one. nowV rises by A0 per step until it first reaches _speed, then holds; from 0
    /// the first wait is 0.5s and 90 is reached after 45 steps. Once _grids is at or below
    /// leftGrid, nowV shrinks every step, so the last steps stretch out.
    /// </summary>
    private IEnumerator Coroutine(Action ac)
    {
        float nowV = 0;
        bool flag = false;
        //rnd等概率处理
        int leftGrid = 18;
        // Integer Random.Range excludes its max, so rnd is 1, 2 or 3. That picks 15, 18 or 22
        // final slowing steps, with factors 3/4, 4/5 or 5/6.
        int rnd = UnityEngine.Random.Range(1,4);
        if(rnd == 1)
        {
            leftGrid = 15;
        }
        if (rnd == 2)
        {
            leftGrid = 18;
        }
        if (rnd == 3)
        {
            leftGrid = 22;
        }
        do
        {
            if (nowV < _speed && !flag)
            {
                nowV += A0;
            }
            else
            {
                flag = true;
            }

            yield return new WaitForSeconds(1.0f / nowV);
            _index++;
            _grids--;

            // Stops early once UI is null, so no mask is touched after teardown.
            if (HasDestroy())
            {
                break;
            }
            _mask[LeftIndex[_index % LeftIndex.Count]].SetActive(true);
            // The previous position wraps: with 8 slots and _index 8, (8+8-1)%8 = 7.
            _mask[LeftIndex[(_index + LeftIndex.Count - 1) % LeftIndex.Count]].SetActive(false);

            if (_grids <= leftGrid)
            {
                if (rnd == 1)
                {
                    //15格的减速
                    nowV = nowV / 4.0f * 3.0f;
                }
                if (rnd == 2)
                {
                    nowV = nowV / 5.0f * 4.0f;
                }
                if (rnd == 3)
                {
                    nowV = nowV / 6.0f * 5.0f;
                }
            }
        } while (_grids > 0);
        // One last pause at the final rate before the reveal; for spun draws _canClick comes back
        // only here.
        yield return new WaitForSeconds(1.0f / nowV);
        if (!HasDestroy())
        {
            if (ac != null)
            {
                ac();
            }
            _canClick = true;
        }
    }

    /// <summary>
    /// Places the reward popup at the won slot, sets its icon and count, and switches to the
    /// Main_02 view. It then scales the popup and moves it to the center while the title types in.
    /// The sequence callback shows the reward message, adds the item through Uinfo and reveals the
    /// confirm button.
    /// </summary>
    public void ShowReward()
    {
        UI.Get<Transform>("reward_obj").localPosition = new Vector3(_rewardPos[_stopIndex].x, _rewardPos[_stopIndex].y, 0);
        UI.Get<Transform>("reward_obj").localScale = Vector3.one;
        IItemForShow item = ItemHelper.CreateItemForShow(info._rewards[_stopIndex].itemid, info._rewards[_stopIndex].count);
        _rewardImage.sprite = item.GetIcon();
        _rewardQua.sprite = SpriteConfig.GetQuaIcon(item.GetQua());
        if (item.GetCount() == 1)
        {
            _rewardNum.text = "";
        }
        else
        {
            _rewardNum.text = "x" + GLobal.NumFormat(item.GetCount());
        }

        UI["confirm_btn"].SetActive(false);
        UI.Get<Text>("reward_title").text = "";
        UI["Main_Mask"].SetActive(false);
        UI["Main_01"].SetActive(false);
        UI["Main_02"].SetActive(true);

        //展示奖励动画
        Tween t1 = UI.Get<Text>("reward_title").DOText(Lang.Get("恭喜您，获得"), 1f);
        Tween t2 = UI.Get<Transform>("reward_obj").DOScale(new Vector3(1.2f, 1.2f, 1f), 1.0f);
        Tween t3 = UI.Get<Transform>("reward_obj").DOLocalMove(new Vector3(0f, 30f), 1.0f);
        _seq2 = DOTween.Sequence();
        _seq2.Append(t2).Join(t3).Append(t1).AppendCallback(() =>
        {
            MessageManager.ShowRewards(info._rewards[_stopIndex].itemid + "|" + info._rewards[_stopIndex].count);
            Uinfo.Instance.AddItem(info._rewards[_stopIndex].itemid, info._rewards[_stopIndex].count, false);
            UI["confirm_btn"].SetActive(true);
        });
    }

    /// <summary>
    /// Slides each slot to its layout position over 0.4s, with slot i starting at 0.2 + 0.02*i
    /// seconds (slot 9 at 0.38s). The lottery button and ticket count stay hidden until about
    /// 0.78s, when the appended callback runs.
    /// </summary>
    private void TweenEffect1()
    {
        _seq1 = DOTween.Sequence();
        UI["lottery"].SetActive(false);
        UI["left_times"].SetActive(false);
        for (int i = 0; i < 10; i++)
        {
            float x = _rewardPos[i].x;
            float y = _rewardPos[i].y;
            Tween t = _obj[i].transform.DOLocalMove(new Vector3(x, y, 0), 0.4f);
            _seq1.Insert(i * 0.02f + 0.2f, t);
        }
        _seq1.AppendCallback(() =>
        {
            UI["lottery"].SetActive(true);
            UI["left_times"].SetActive(true);
        });
    }

    private void SetRewardPos()
    {
        _rewardPos[0] = new Vector2(-198f, 134f);
        _rewardPos[1] = new Vector2(-66f, 134f);
        _rewardPos[2] = new Vector2(66f, 134f);
        _rewardPos[3] = new Vector2(198f, 134f);
        _rewardPos[4] = new Vector2(198f, 0);
        _rewardPos[5] = new Vector2(198f, -134f);
        _rewardPos[6] = new Vector2(66f, -134f);
        _rewardPos[7] = new Vector2(-66f, -134f);
        _rewardPos[8] = new Vector2(-198f, -134f);
        _rewardPos[9] = new Vector2(-198f, 0);
    }

    /// <summary>
    /// The coroutine checks this after every wait to detect a torn-down panel.
    /// </summary>
    public bool HasDestroy()
    {
        return UI == null;
    }
}
