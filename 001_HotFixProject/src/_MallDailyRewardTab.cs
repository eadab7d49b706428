/*
 * OnShow asks the daily reward data to refresh and then fills the count and the button. The count
 * also redraws on UpdateLeftTimes, and a TimePassSecond handler rewrites the countdown every
 * second. A claim is first checked locally; the server's returned items are then added to the
 * inventory and shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mall tab "daily reward": the free claims left today, the time to the daily refresh, and the
/// claim button; a claim grants and shows the items.
/// </summary>
public class _MallDailyRewardTab : TabViewBase
{
    private Text _textLeft;
    private Text _textTime;
    private Button _btnGet;

    public override void Awake()
    {
        _textLeft = transform.FindText("TextLeft", true);
        _textTime = transform.FindText("TextTime", true);
        _btnGet = transform.FindButton("BtnGet", true);
    }

    public override void OnCreate()
    {
        _btnGet.onClick.SetListener(() =>
        {
            // When no claims remain, the local check shows a message and sends no request.
            if (!Uinfo.Instance.DailyReward.IsAvaliable())
            {
                MessageManager.Show(Lang.Get("今日次数已用完"));
                return;
            }
            Uinfo.Instance.DailyReward.GetDailyReward(items =>
            {
                foreach (P_Item3 item in items)
                {
                    Uinfo.Instance.AddItem(item.itemid, item.count);
                }
                MessageManager.ShowRewards(items);
            });
        });
        EventCenter.Instance.UpdateLeftTimes.AddListener(() =>
        {
            // The listener stays registered while the tab is hidden, so it checks that the object
            // still exists and is active before touching the UI.
            if (gameObject && gameObject.activeInHierarchy) Refresh();
        });
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (gameObject && gameObject.activeInHierarchy)
            {
                // Remaining time is NextTime minus the current second, clamped at 0; for example,
                // NextTime 1000 at ts 1030 shows 0 rather than -30.
                _textTime.text = Lang.Get("刷新倒计时") + " " + GLobal.TimeFormat(System.Math.Max(0, Uinfo.Instance.DailyReward.NextTime - ts));
            }
        };
    }

    public override void OnShow()
    {
        Uinfo.Instance.DailyReward.Refresh(Refresh);
    }

    private void Refresh()
    {
        int left = Uinfo.Instance.DailyReward.LeftTimes;
        _textLeft.text = string.Format(Lang.Get("今日剩余次数: {0}"), left);
        // At zero claims left the button is disabled.
        _btnGet.interactable = left > 0;
    }
}
