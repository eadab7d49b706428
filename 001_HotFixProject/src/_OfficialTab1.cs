/*
 * Fills the election tab from P_Election: a step label from data.step and one row per candidate,
 * cloned from a hidden template row. OnShow asks the election data to refresh with Refresh as the
 * callback. ElectionUpdate events redraw from the cached data while the tab is active. Every
 * redraw destroys the earlier clones and builds the rows again from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Official tab 1: the chief election of the player's state: its step (sign-up, vote, cool-down)
/// and the candidates ranked by votes (name, level, votes).
/// </summary>
public class _OfficialTab1 : TabViewBase
{
    private Text _textStep;
    private Transform _content;
    private GameObject _rowModel;
    private readonly List<GameObject> _rows = new List<GameObject>();

    public override void Awake()
    {
        _textStep = transform.FindText("TextStep", true);
        _content = transform.Find("Scroll View/Viewport/Content");
        // The template stays inactive so it never shows; only its clones are activated.
        _rowModel = _content.Find("Item").gameObject;
        _rowModel.SetActive(false);
    }

    public override void OnCreate()
    {
        EventCenter.Instance.ElectionUpdate.AddListener(() =>
        {
            if (gameObject && gameObject.activeInHierarchy) Refresh(Uinfo.Instance.Election.Election);
        });
    }

    public override void OnShow()
    {
        Uinfo.Instance.Election.Refresh(Refresh);
    }

    private void Refresh(P_Election data)
    {
        // Null data leaves the previous display as it was.
        if (data == null)
        {
            return;
        }
        switch ((EElectionStep)data.step)
        {
            case EElectionStep.Sign: _textStep.text = Lang.Get("报名阶段"); break;
            case EElectionStep.Vote: _textStep.text = Lang.Get("投票阶段"); break;
            case EElectionStep.Cool: _textStep.text = Lang.Get("任期中"); break;
            // Any step value other than the three known ones shows the not-started label.
            default: _textStep.text = Lang.Get("未开始"); break;
        }
        foreach (var row in _rows)
        {
            // Only the clones are in _rows, so the template survives this cleanup.
            Object.Destroy(row);
        }
        _rows.Clear();
        // A copy is sorted, so data.elec_list keeps its order; ascending by rank, for example
        // ranks 3, 1, 2 become 1, 2, 3.
        var list = new List<P_ElectionRank>(data.elec_list);
        list.Sort((a, b) => a.rank - b.rank);
        foreach (P_ElectionRank r in list)
        {
            var row = Object.Instantiate(_rowModel, _content);
            row.SetActive(true);
            _rows.Add(row);
            row.transform.FindText("Rank", true).text = r.rank.ToString();
            row.transform.Find<Image>("Head", true).sprite = Cfg.Role.GetHeadIcon(r.uphoto);
            row.transform.FindText("Name", true).text = r.uname;
            row.transform.FindText("Level", true).text = Lang.Get("Lv.") + r.ulevel;
            row.transform.FindText("Count", true).text = r.count.ToString();
        }
    }
}
