/// <summary>
/// Shows the reward list for activity 2019. OnCreate builds the list and caches the activity info,
/// OnShow and update events for this id rebuild it, and each row's claim callback requests the
/// reward and refreshes only that row.
/// </summary>
public class _Activity_2019_UI : ActivityUI
{
    private ListView _listRewards;
    private ActInfo_2019 actInfo;
    private int _aid = 2019;

    private void InitData()
    {
        actInfo = (ActInfo_2019)ActivityManager.Instance.GetActivityInfo(_aid);
    }

    public override void OnCreate()
    {
        _listRewards = ListView.Create<_Act2019Item>(transform.Find("Scroll View"));
        InitData();
        EventCenter.Instance.UpdateActivityUI.AddListener((int aid) => {
            if (_aid != aid)
            {
                return;
            }
            UpdateUi();
        });
    }
    public override void OnShow()
    {
        UpdateUi();
    }

    public void UpdateUi() {
        _listRewards.Clear();
        var data = actInfo._data2019;
        // Sorts the cached list in place: unclaimed before claimed, then finished before
        // unfinished, then by tid; e.g. (claimed 0, finished 1) precedes (0, 0), which precedes
        // (1, 1).
        data.Sort((a, b) => {
            if (a.get_reward != b.get_reward)
            {
                return a.get_reward - b.get_reward;
            }
            else if (a.finished != b.finished) {
                return b.finished - a.finished;
            }
            return a.tid - b.tid;
        });
        for (int i = 0, c=data.Count; i < c; i++)
        {
            var itemInfo = data[i];
            _listRewards.AddItem<_Act2019Item>().Refresh(itemInfo, (_Act2019Item item) =>
            {
                actInfo.GetAct2019Reward(itemInfo.tid, () =>
                {
                    itemInfo.finished = 1;
                    itemInfo.get_reward = 1;
                    // Only this row is redrawn, so it keeps its position until the next UpdateUi
                    // re-sorts the list.
                    item.UpdateUI(itemInfo);
                });
            });
        }
    }
}
