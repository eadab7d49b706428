/*
 * Drives the player's own panel in the weekly state-rank screen: the current rank and count, plus
 * a pager over the count thresholds configured for the tab. Each threshold has its own reward and
 * claim button. The class is plain and bound to an existing transform. The arrow buttons move the
 * step and rerun Refresh with the last info, and Refresh rebuilds the reward view, the claim state
 * and the click handler for that step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class _RankListItem_me
{
    Text _textRank;
    Text _textCount;
    Text _textRewardsCount;
    Image _iconRewards;
    Text _textGetRewards;
    Button _btnGetRewards;
    Text _textBtnWord;
    GameObject _btnNoRewards;
    Button _btnBack;
    Button _btnForward;

    int _rankItem_me_type = 1;          //当前tab  1=袭击次数 2=战役次数 3=建设次数
    int _rankItem_me_counts_step;       //索引，当前选中的counts的下标
    List<int> RankItem_me_counts;       //当前tab选项中，总共的选项

    P_RankItemMe Info;

    Transform transform;

    /// <summary>
    /// tab selects the reward table and stays fixed. The constructor only caches widgets and hooks
    /// up the arrows, so Refresh must run before the panel shows any data.
    /// </summary>
    public _RankListItem_me(Transform t, int tab)
    {
        _rankItem_me_type = tab;

        transform = t;
        _textRank = transform.Find<Text>("Rank");
        _textCount = transform.Find<Text>("Count");
        _textRewardsCount = transform.Find<Text>("icon/Text");
        _iconRewards = transform.Find<Image>("icon/Image/Icon");
        _textGetRewards = transform.Find<Text>("Text");
        _btnGetRewards = transform.Find<Button>("Button_01");
        _textBtnWord = transform.Find<Text>("Button_01/Text");
        _btnNoRewards = transform.Find("Button_03").gameObject;
        _btnBack = transform.Find<Button>("btnLeft");
        _btnForward = transform.Find<Button>("btnRight");

        _btnBack.onClick.AddListener(() =>
        {
            // Back stops at step 0 and forward stops at the last threshold, so the step stays
            // inside RankItem_me_counts.
            if (_rankItem_me_counts_step > 0)
            {
                Refresh(Info, --_rankItem_me_counts_step);
            }
        });
        _btnForward.onClick.AddListener(() =>
        {
            if (_rankItem_me_counts_step < RankItem_me_counts.Count - 1)
            {
                Refresh(Info, ++_rankItem_me_counts_step);
            }
        });
    }

    public void Refresh(P_RankItemMe info, int step = 0)
    {
        Info = info;
        _textRank.text = string.Format(Lang.Get("当前排名: {0}"), info.rank);
        _textCount.text = string.Format(Lang.Get("当前次数: {0}次"), info.count);
        _rankItem_me_counts_step = step;

        //counts 初始化
        if (RankItem_me_counts == null)
        {
            RankItem_me_counts = Cfg.StateReward.GetCountSteps(_rankItem_me_type);
        }

        // The arrows hide at the ends: with three thresholds, step 0 hides back and step 2 hides
        // forward.
        _btnBack.gameObject.SetActive(step != 0);
        _btnForward.gameObject.SetActive(step != RankItem_me_counts.Count - 1);
        var data = Cfg.StateReward.GetData(_rankItem_me_type, RankItem_me_counts[step]);
        // Only the first parsed item of the reward string is shown.
        var iteminfo = GlobalUtils.ParseItem(data.reward)[0];

        _textRewardsCount.text = "x" + GLobal.NumFormat(iteminfo.count);
        _iconRewards.sprite = Cfg.Item.GetItemIcon(iteminfo.id);

        switch (_rankItem_me_type)
        {
            case 1:
                _textGetRewards.text = string.Format(Lang.Get("本周袭击成功{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
            case 2:
                _textGetRewards.text = string.Format(Lang.Get("本周战役胜利{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
            case 3:
                _textGetRewards.text = string.Format(Lang.Get("本周建设{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
        }

        _btnGetRewards.onClick.SetListener(()=> {

            // The reward id is tab * 100 + 1 + step, so tab 2 at step 3 claims 204; the callback
            // then shows the already-claimed marker.
            Uinfo.Instance.CountryRank.GetRankCountReward(_rankItem_me_type, _rankItem_me_type * 100 + 1 + _rankItem_me_counts_step, (P_Item it) =>
            {
                _btnNoRewards.SetActive(true);
            });

            // The same click also reloads the rank data, and the RefreshStateReward event is
            // broadcast once it has loaded.
            Uinfo.Instance.CountryRank.GetStateRankOnLoad(()=> 
            {
                EventCenter.Instance.RefreshStateReward.Broadcast();
            });
        });
        // The claim button is enabled once the player's count reaches this step's threshold; an
        // equal count qualifies.
        if (info.count >= RankItem_me_counts[step])
        {
            _btnGetRewards.interactable = true;
            _textBtnWord.text = Lang.Get("领取");
        }
        else
        {
            _btnGetRewards.interactable = false;
            _textBtnWord.text = Lang.Get("未达成");
        }

        var baseid = _rankItem_me_type * 100 + 1 + _rankItem_me_counts_step;
        // The claimed marker uses the same id formula as the claim request.
        _btnNoRewards.SetActive(Uinfo.Instance.CountryRank.IsGotReward(baseid));
    }
}
