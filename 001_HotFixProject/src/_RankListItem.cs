/*
 * Fills one row of the country rank list: the head icon, rank, name, count and the reward for that
 * rank, all tinted by rank. Clicking the row opens the player-info dialog for that row's player.
 */
using UnityEngine;
using UnityEngine.UI;


public class _RankListItem : ListItem
{

    Image _imgHead;

    Text _textRank;

    Text _textName;

    Text _textCount;

    Text _textRewardsCount;

    Image _iconRewards;

    Button _btnPlayerInfo;

    /// <summary>
    /// Six colours: one each for ranks 1 to 5, with the last one shared by every lower rank.
    /// </summary>
    Color[] _color;

    P_RankItem _info;

    public void Refresh(int rank, P_RankItem info)
    {
        // Rank 0 hides the row and leaves _info unchanged.
        if (rank == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        _info = info;
        _imgHead.sprite = Cfg.Role.GetHeadIcon(info.uphoto);
        _textRank.text = rank.ToString();
        _textName.text = info.uname;
        _textCount.text = info.count.ToString();
        var temp = Uinfo.Instance.CountryRank.GetRankReward(rank);
        _textRewardsCount.text = temp.count.ToString();
        _iconRewards.sprite = Cfg.Item.GetItemIcon(temp.id);
        Color c = GetRankColor(rank);
        _textRank.color = c;
        _textName.color = c;
        _textRewardsCount.color = c;
        _textCount.color = c;
    }

    Color GetRankColor(int rank)
    {
        // Rank 3 picks _color[2]; rank 9 falls through to _color[5].
        if (rank <= 5) { return _color[rank - 1]; }

        return _color[5];
    }

    public override void OnCreate()
    {
        _imgHead = transform.Find<Image>("ImageHead");
        _textRank = transform.Find<Text>("TextRank");
        _textName = transform.Find<Text>("TextName");
        _textCount = transform.Find<Text>("TextCount");
        _textRewardsCount = transform.Find<Text>("TextPrize");
        _iconRewards = transform.Find<Image>("ImgRewards");
        // The button sits on the row's own object, so the whole row is clickable.
        _btnPlayerInfo = transform.GetComponent<Button>();

        _color = new Color[6]{
            new Color(0.8f,0.2f,1.0f),
            new Color(1,0.2f,0.2f),
            new Color(1,0.8f,0),
            new Color(0,1,0.2f),
            new Color(0,0.8f,1),
            new Color(0.5f,0.9f,1)
        };

        // Registered once in OnCreate with AddListener; the handler reads _info at click time, so
        // it follows later Refresh calls.
        _btnPlayerInfo.onClick.AddListener(() =>
        {
            // A click before the first Refresh has no row data and does nothing.
            if (_info == null) { return; }
            // ustate is taken from the local player's info, while the name, id and level come from
            // the row.
            var state = Uinfo.Instance.Player.Info.ustate;
            DialogManager.Show<_D_CheckPlayerInfo>().OnShow(new P_Chat()
            {
                uname = _info.uname,
                uid = _info.uid,
                ustate = state,
                ulevel = _info.ulevel
            });
        });
    }
}
