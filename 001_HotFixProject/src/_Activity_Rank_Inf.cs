using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rank rewards panel of the power ranking (activity 2029), slid up under the ranking: one row per
/// reward tier with its items and a claim button. Only the player's own tier can be claimed, once
/// the reward time has come and while it is not yet taken. "UpGift" slides the panel back.
/// </summary>
public class _Activity_Rank_Inf : JDBehaviour
{
    private Text _textDesc;
    private Text _textTime;
    private Transform _content;
    private GameObject _rowModel;
    private readonly List<GameObject> _rows = new List<GameObject>();

    public override void Awake()
    {
        _textDesc = transform.FindText("Desc", true);
        _textTime = transform.FindText("Time", true);
        _content = transform.Find("Scroll View/Viewport/Content");
        _rowModel = _content.Find("Item").gameObject;
        _rowModel.SetActive(false);
    }

    public void SetCloseCb(Action close)
    {
        transform.FindButton("UpGift", true).onClick.SetListener(() =>
        {
            if (close != null) close();
        });
    }

    /// <param name="rewards">reward items ("id|count,...") per tier</param>
    /// <param name="level">the player's tier (0 = none)</param>
    /// <param name="getReward">claims a tier's reward, then calls back</param>
    /// <param name="hasGet">tiers already claimed</param>
    public void OnShow(Dictionary<int, string> rewards, string desc, int level, string time, bool isOpen,
        Action<int, Action> getReward, Dictionary<int, bool> hasGet)
    {
        _textDesc.text = desc;
        _textTime.text = time;
        foreach (var row in _rows)
        {
            UnityEngine.Object.Destroy(row);
        }
        _rows.Clear();

        foreach (var kv in rewards)
        {
            int tier = kv.Key;
            var row = UnityEngine.Object.Instantiate(_rowModel, _content);
            row.SetActive(true);
            _rows.Add(row);
            row.transform.FindText("Tier", true).text = string.Format(Lang.Get("{0}档"), tier);
            row.transform.FindText("Reward", true).text = WorldUtils.ItemStrToDesc(kv.Value);

            bool got = hasGet != null && hasGet.ContainsKey(tier) && hasGet[tier];
            Button btn = row.transform.FindButton("BtnGet", true);
            row.transform.Find("Got").gameObject.SetActive(got);
            btn.gameObject.SetActive(!got && tier == level);
            btn.interactable = isOpen;
            btn.onClick.SetListener(() =>
            {
                getReward(tier, () =>
                {
                    if (hasGet != null) hasGet[tier] = true;
                    btn.gameObject.SetActive(false);
                    row.transform.Find("Got").gameObject.SetActive(true);
                });
            });
        }
    }
}
