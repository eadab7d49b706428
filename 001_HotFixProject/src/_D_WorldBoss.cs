using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pirate challenge panel of the world missions: the highest pirate level already beaten and the
/// level that can be attacked now (fetched on show); the search button closes the panel and moves
/// the view to a pirate.
/// </summary>
public class _D_WorldBoss : Dialog
{
    private Text _textWinLv;
    private Text _textAtkLv;
    private Button _btnSearch;

    protected override void InitRef()
    {
        _textWinLv = transform.FindText("Main/TextWinLv", true);
        _textAtkLv = transform.FindText("Main/TextAtkLv", true);
        _btnSearch = transform.FindButton("Main/BtnSearch", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnSearch.onClick.SetListener(() =>
        {
            Close();
            WorldUtils.MoveToRandomPirate();
        });
    }

    public void OnShow()
    {
        WorldUtils.Inst.RefreshPirateWinLv(atkLv =>
        {
            _textWinLv.text = string.Format(Lang.Get("已击败海盗等级: {0}"), atkLv - 1);
            _textAtkLv.text = string.Format(Lang.Get("可挑战海盗等级: {0}"), atkLv);
        });
    }
}
