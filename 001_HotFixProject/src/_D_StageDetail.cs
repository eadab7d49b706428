using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Detail of one rebel stage: name, stars won, the ship reward and the buttons to attack it (a
/// battle costs stamina; won or lost, the prize is granted and the stage map is told) or, once
/// beaten, to sweep it. An attack plays the server's battle report in the Battle scene before the result.
/// </summary>
public class _D_StageDetail : Dialog
{
    private Text _textName;
    private Text _textWin;
    private Image _imgReward;
    private GameObject[] _stars;
    private Button _btnAttack;
    private Button _btnSweep;

    private cfg_rebel_dungeon _info;
    private P_Rebel_state _state;

    protected override void InitRef()
    {
        _textName = transform.FindText("Main/TextName", true);
        _textWin = transform.FindText("Main/TextWin", true);
        _imgReward = transform.Find<Image>("Main/Reward/Icon", true);
        _stars = new[]
        {
            transform.Find("Main/Star/Star_01").gameObject,
            transform.Find("Main/Star/Star_02").gameObject,
            transform.Find("Main/Star/Star_03").gameObject
        };
        _btnAttack = transform.FindButton("Main/BtnAttack", true);
        _btnSweep = transform.FindButton("Main/BtnSweep", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnAttack.onClick.SetListener(Attack);
        _btnSweep.onClick.SetListener(Sweep);
    }

    public void OnShow(cfg_rebel_dungeon info, P_Rebel_state state, int incomingMid)
    {
        _info = info;
        _state = state;

        _textName.text = info.mname;
        int star = state != null ? state.star : 0;
        for (int i = 0; i < _stars.Length; i++)
        {
            _stars[i].SetActive(i < star);
        }
        int winCount = state != null ? state.win_count : 0;
        _textWin.text = string.Format(Lang.Get("已通关{0}次"), winCount);
        Sprite reward = state != null ? Cfg.Rebel.GetSearchingRewardIcon(state) : null;
        _imgReward.gameObject.SetActive(reward != null);
        _imgReward.sprite = reward;
        // Only a beaten stage can be swept.
        _btnSweep.gameObject.SetActive(winCount > 0);
    }

    private void Attack()
    {
        EventCenter.Instance.TryEnterBattle.Broadcast();
        Uinfo.Instance.Stage.AtkDugeon(_info.mid, (battle, prize) =>
        {
            System.Action end = () =>
            {
                EventCenter.Instance.RebelBattleEnd.Broadcast(battle);
                if (!string.IsNullOrEmpty(prize))
                {
                    Uinfo.Instance.AddItem(prize, true);
                    MessageManager.ShowRewards(prize);
                }
                MessageManager.Show(battle.win == (int)Rpc.WIN_CODE.WIN ? Lang.Get("战斗胜利") : Lang.Get("战斗失败"));
                EventCenter.Instance.CancelEnterBattle.Broadcast();
                EventCenter.Instance.RebelBattleGetRewards.Broadcast(battle);
                Close();
            };
            // The battle scene plays the server's report first; the result follows when it ends.
            if (string.IsNullOrEmpty(battle.report_id) || _Battle.Instance == null)
            {
                end();
                return;
            }
            DialogManager.SetAllDialogsVisible(false);
            _Battle.Instance.Show(battle.owner, battle.report_id, () =>
            {
                DialogManager.SetAllDialogsVisible(true);
                end();
            }, false);
        });
    }

    private void Sweep()
    {
        // Sweeping needs three stars on the stage or a running month card.
        if ((_state == null || _state.star < 3) && !(Uinfo.Instance.MonthCard.getCrad && Uinfo.Instance.MonthCard.leftTime > 0))
        {
            DialogManager.Show<_D_JumpConfirm>().DoMonthCard();
            return;
        }
        Uinfo.Instance.Stage.SweepDugeon(_info.mid, 1, data =>
        {
            _state.win_count += 1;
            _textWin.text = string.Format(Lang.Get("已通关{0}次"), _state.win_count);
            Uinfo.Instance.Player.AddTili(-data.tili_cost);
            if (!string.IsNullOrEmpty(data.prize))
            {
                Uinfo.Instance.AddItem(data.prize, true);
                MessageManager.ShowRewards(data.prize);
            }
        });
    }
}
