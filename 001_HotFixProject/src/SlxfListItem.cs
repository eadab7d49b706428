/*
 * Renders one mission row of the Slxf event list. OnCreate looks up the title, the three state
 * buttons and the three reward slots once. Refresh stores the server record and callback, then
 * UpdateUI redraws the row. UpdateUI reads the mission's config row by tid, picks which button to
 * show from the finished and get_reward flags, writes the title with progress, and fills or hides
 * the reward slots. The claim button sends the reward request for the stored record and then runs
 * the optional callback.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 勘探先锋奖励挑战挂件
/// </summary>
public class SlxfListItem : ListItem
{
  
    // 奖励表单最大的数量
    const int MAX_REWARD_COUNT = 3;

    // 挂件Ui组件（开始）
    Text _textTitle;        // 挑战标题
    GameObject _btnGot;     // 【已领取】按钮
    Button _btnGet;         // 【领取】按钮
    GameObject _btnHavent;  // 【挑战】按钮

    GameObject[] _rewards;  // 奖励组
    Image[] _rewardIcons;   // 奖励图标
    Image[] _rewardQua;     // 奖励品质
    Text[] _rewardCount;    // 奖励数量

    System.Action _btnCallback;     // 按钮委托
    P_Slxf _info;                   // 挂件信息
    // 挂件Ui组件（结束）

    // 初始化挂件（开始）
    public override void OnCreate()
    {
        _textTitle = transform.Find("Title").GetComponent<Text>();
        _btnGot = transform.Find("GotBtn").gameObject;
        _btnGet = transform.Find("GetBtn").GetComponent<Button>();
        _btnHavent = transform.Find("HaventBtn").gameObject;

        // The slot order here sets the order rewards are shown in. The four arrays are
        // index-aligned and hold exactly MAX_REWARD_COUNT entries, because UpdateUI indexes each
        // of them from 0 to MAX_REWARD_COUNT - 1.
        _rewards = new GameObject[] {
            transform.Find("Icon_01").gameObject,
            transform.Find("Icon_02").gameObject,
            transform.Find("Icon_03").gameObject
        };

        _rewardIcons = new Image[] {
            _rewards[0].transform.Find("img_icon").GetComponent<Image>(),
            _rewards[1].transform.Find("img_icon").GetComponent<Image>(),
            _rewards[2].transform.Find("img_icon").GetComponent<Image>()
        };

        _rewardQua = new Image[] {
            _rewards[0].transform.Find("Img_qua").GetComponent<Image>(),
            _rewards[1].transform.Find("Img_qua").GetComponent<Image>(),
            _rewards[2].transform.Find("Img_qua").GetComponent<Image>()
        };

        _rewardCount = new Text[]{
            _rewards[0].transform.Find("Text").GetComponent<Text>(),
            _rewards[1].transform.Find("Text").GetComponent<Text>(),
            _rewards[2].transform.Find("Text").GetComponent<Text>()
        };

        // The lambda reads _info and _btnCallback when clicked, not when registered, so after a
        // later Refresh it claims the newer mission's tid. A null callback only skips the second
        // step.
        _btnGet.onClick.AddListener(() => {
            Uinfo.Instance.Slxf.GetSlxfReward(_info.tid);
            if (_btnCallback != null)
            {
                _btnCallback();
            }
        });
    }
    // 初始化挂件（结束）

    /// <summary>
    /// 初始化变量
    /// </summary>
    /// <param name="info">服务端发过来的信息</param>
    /// <param name="callback">挂件领取奖励回调</param>
    public void Refresh(P_Slxf info, System.Action callback)
    {
        _info = info;
        _btnCallback = callback;
        UpdateUI(info);
    }

    /// <summary>
    /// 刷新UI方法
    /// </summary>
    /// <param name="info">结构体</param>
    public void UpdateUI(P_Slxf info)
    {
        string rewardStr = Cfg.Slxf.GetData(info.tid).reward;
        P_Item3[] rewards = GlobalUtils.ParseItem3(rewardStr);
        // Exactly one of the three buttons ends up active: finished 0 shows the challenge button,
        // finished non-zero with get_reward 0 shows the claim button, and finished non-zero with
        // get_reward non-zero shows the claimed button.
        if (info.finished == 0)
        {
            _btnGot.SetActive(false);
            _btnHavent.SetActive(true);
            _btnGet.gameObject.SetActive(false);
        }
        else
        {
            if (info.get_reward == 0)
            {
                _btnGot.SetActive(false);
                _btnHavent.SetActive(false);
                _btnGet.gameObject.SetActive(true);
            }
            else
            {
                _btnGot.SetActive(true);
                _btnHavent.SetActive(false);
                _btnGet.gameObject.SetActive(false);
            }
        }
        int need_count = Cfg.Slxf.GetData(info.tid).need_count;
        // A need_count of 0 shows only the description. Otherwise progress is appended: do_number
        // 2 and need_count 5 give the description followed by (2/5), with the 2 in green.
        if (need_count == 0)
        {
            _textTitle.text = Cfg.Slxf.GetData(info.tid).mission_desc;
        }
        else
        {
            _textTitle.text = string.Format("{0}({1}/{2})",
                Cfg.Slxf.GetData(info.tid).mission_desc,
                "<Color=#00ff00ff>" + info.do_number + "</Color>",
             need_count);
        }


        int rewardCount = rewards.Length;
        // Every slot is visited so that slots filled by an earlier refresh get hidden. With 2
        // parsed rewards, slots 0 and 1 are filled and slot 2 is hidden; parsed rewards past the
        // third are not displayed.
        for (int i = 0, count = MAX_REWARD_COUNT; i < count; ++i)
        {
            if (rewardCount > i)
            {
                // 奖励数据赋值
                P_Item3 reward = rewards[i];
                _rewards[i].SetActive(true);
                IItemForShow itemForShow = ItemHelper.CreateItemForShow(
                    reward.itemid,
                    reward.count,
                     -1
                    );
                _rewardIcons[i].sprite = itemForShow.GetIcon();
                _rewardQua[i].sprite = SpriteConfig.GetQuaIcon(itemForShow.GetQua());
                _rewardCount[i].text = "x" + GLobal.NumFormat((long)itemForShow.GetCount());
                _PrizeItemDetail det = PrzDetail.Create(_rewards[i].transform);
                det.Refresh(itemForShow);
            }
            else
            {
                // 因为奖励不会超过三个
                _rewards[i].SetActive(false);
            }
        }
    }
}
