/*
 * One row of a world ranking list. OnCreate looks up the row's text fields, union icon and button.
 * Refresh copies a P_WorldRank into the row's properties and labels, and CompareTo orders rows by
 * those properties. Clicking the row opens the player info dialog for the shown player.
 */
using UnityEngine;
using UnityEngine.UI;

public class _UniverseRankListItem : ListItem
{
    public int Rank { get; private set; }

    public int Union { get; private set; }

    public int Level { get; private set; }

    public int MilitaryRank { get; private set; }

    public int Ppt { get; private set; }

    public string Name { get; private set; }

    Text _textRank;
    Text _textPlayer;
    Text _textLevel;
    Text _textMilitaryRank;
    Text _textPpt;
    _UnionIcon _union;

    Button _btn;
    P_WorldRank _rankData;

    public void Refresh(P_WorldRank rankData)
    {
        _rankData = rankData;
        this.Rank = rankData.rank;
        this.Level = rankData.ulevel;
        this.MilitaryRank = rankData.uoffice_lv;
        this.Ppt = rankData.upower;
        this.Name = rankData.uname;
        this.Union = rankData.ustate;

        _textRank.text = Rank.ToString();
        _textLevel.text = Lang.Get("Lv.") + Level.ToString();
        // MilitaryRank indexes the name table directly, so it must be a valid index into
        // MilityLevelName.
        _textMilitaryRank.text = Constans.MilityLevelName[MilitaryRank];
        _textPpt.text = Ppt.ToString();
        _textPlayer.text = Name;
        _union.SetUnion(Union);
    }

    /// <summary>
    /// Orders by military rank, then power, then level, then the first character of the name. A
    /// higher value compares greater, so an ascending sort places that row later.
    /// </summary>
    public override int CompareTo(object obj)
    {
        _UniverseRankListItem other = (_UniverseRankListItem)obj;

        if (this.MilitaryRank != other.MilitaryRank)
        {
            return this.MilitaryRank > other.MilitaryRank ? 1 : -1;
        }
        else if (this.Ppt != other.Ppt)
        {
            return this.Ppt > other.Ppt ? 1 : -1;
        }
        else if (this.Level != other.Level)
        {
            return this.Level > other.Level ? 1 : -1;
        }
        else if (this.Name != other.Name)
        {
            return this.Name[0] > other.Name[0] ? 1 : -1;
        }
        else
        {
            return 0;
        }
    }

    public override void OnCreate()
    {
        _textRank = transform.Find<Text>("Busy/Rank", true);
        _textPlayer = transform.Find<Text>("Busy/Player", true);
        _textLevel = transform.Find<Text>("Busy/Lv", true);
        _textMilitaryRank = transform.Find<Text>("Busy/Military", true);
        _textPpt = transform.Find<Text>("Busy/Power", true);
        _union = new _UnionIcon(transform.Find<Image>("Busy/_UnionIcon/Image", true));

        _btn = transform.FindButton("Busy", true);
        _btn.onClick.AddListener(() =>
        {
            // Builds a P_Chat from the stored rank data for the dialog's OnShow. Refresh must have
            // run before the row is clicked.
            var info = new P_Chat();
            info.uname = _rankData.uname;
            info.uid = _rankData.uid;
            info.ustate = _rankData.ustate;
            info.ulevel = _rankData.ulevel;
            DialogManager.Show<_D_CheckPlayerInfo>().OnShow(info);
        });
    }
}
