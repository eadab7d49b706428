/*
 * Shows one activity task row. OnCreate caches the child widgets and wires the claim button once.
 * Refresh stores the claim handler, fills text and rewards from the activity config, then calls
 * UpdateUI, which can also run alone to redraw progress and claim state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One task of activity 2019: name, description, progress against the configured count, its
/// rewards and the claim button (shown when done and unclaimed; "claimed" once taken).
/// </summary>
public class _Act2019Item : ListItem
{
    private Text _textName;
    private Text _textDesc;
    private Text _textProgress;
    private Button _btnGet;
    private GameObject _objGot;
    private ListView _rewards;
    /// <summary>
    /// Replaced on every Refresh; the button hands this row to it so the handler can later call
    /// UpdateUI on it.
    /// </summary>
    private Action<_Act2019Item> _onGet;

    public override void OnCreate()
    {
        _textName = transform.FindText("TextName", true);
        _textDesc = transform.FindText("TextDesc", true);
        _textProgress = transform.FindText("TextProgress", true);
        _btnGet = transform.FindButton("BtnGet", true);
        _objGot = transform.Find("Got").gameObject;
        _rewards = ListView.Create<_ActRewardItem>(transform.Find("Scroll View"));
        _btnGet.onClick.SetListener(() =>
        {
            if (_onGet != null)
            {
                _onGet(this);
            }
        });
    }

    public void Refresh(Act2031Data data, Action<_Act2019Item> onGet)
    {
        _onGet = onGet;
        cfg_act_2019 cfg = Cfg.Activity2019.GetData(data.tid);
        _textName.text = cfg != null ? cfg.name : "";
        _textDesc.text = cfg != null ? cfg.desc : "";

        // Cleared first because rows are reused; a missing config or empty reward leaves the list
        // empty.
        _rewards.Clear();
        string reward = cfg != null ? cfg.reward : null;
        if (!string.IsNullOrEmpty(reward))
        {
            foreach (P_Item3 item in GlobalUtils.ParseItem3(reward))
            {
                _rewards.AddItem<_ActRewardItem>().Refresh(item);
            }
        }
        UpdateUI(data);
    }

    public void UpdateUI(Act2031Data data)
    {
        cfg_act_2019 cfg = Cfg.Activity2019.GetData(data.tid);
        int need = cfg != null ? cfg.need_count : 0;
        // Progress is capped at the need: do_number 7 with need_count 5 shows 5/5; without a
        // config it shows 0/0.
        _textProgress.text = Math.Min(data.do_number, need) + "/" + need;
        // Visible while unclaimed but clickable only once finished is 1; get_reward 1 swaps it for
        // the claimed mark.
        _btnGet.gameObject.SetActive(data.get_reward == 0);
        _btnGet.interactable = data.finished == 1 && data.get_reward == 0;
        _objGot.SetActive(data.get_reward == 1);
    }
}
