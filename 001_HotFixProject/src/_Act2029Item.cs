using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the state power ranking (activity 2029): rank, state emblem, commander, power and
/// the reward tier of the rank. The rows of the player's own state are highlighted.
/// </summary>
public class _Act2029Item : ListItem
{
    private Text _textRank;
    private _UnionIcon _iconUnion;
    private Text _textName;
    private Text _textPower;
    private Text _textReward;
    private GameObject _objMine;

    public override void OnCreate()
    {
        _textRank = transform.FindText("rank", true);
        _iconUnion = new _UnionIcon(transform.Find<Image>("Icon", true));
        _textName = transform.FindText("name", true);
        _textPower = transform.FindText("power", true);
        _textReward = transform.FindText("reward", true);
        _objMine = transform.Find("Mine").gameObject;
    }

    public void Refresh(P_Act2029Item item, int ustate, int rank, int rankLv)
    {
        _textRank.text = rank.ToString();
        _iconUnion.SetUnion(ustate);
        _textName.text = item.uname;
        _textPower.text = item.upower_history.ToString();
        _textReward.text = rankLv == 0 ? Lang.Get("暂无") : string.Format(Lang.Get("{0}档"), rankLv);
        _objMine.SetActive(item.uid == User.Uid);
    }
}
