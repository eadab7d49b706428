/*
 * Sells one extra production or recruit queue. OnShow stores the queue info and the building item,
 * then shows the queue count, the capacity, the next gain and the price. On a click, the code
 * checks the purchase cap and words the confirmation by building kind. It then checks gold and
 * calls IncreaseTeam. When that reports back, it refreshes any open robot factory dialog. OnShow
 * must run before a click, because the handler reads _produce and _info.
 */
using UnityEngine;
using UnityEngine.UI;


public class _D_BarracksExtend : Dialog
{
    private Text _currentTeamNum;
    private Text _currentRobotFactoryCap;
    private Text _addTeamNum;
    private Text _addRobotFactoryCap;
    private Button _buyTeam;
    private Text _needMoney;
    private P_ProduceItem _info;

    private ProduceTeamInfo _produce;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _currentTeamNum = FindText("Main/Main/Text_01/Text_01");
        _currentRobotFactoryCap = FindText("Main/Main/Text_01/Text_02");
        _addTeamNum = FindText("Main/Main/Text_02/Text_01");
        _addRobotFactoryCap = FindText("Main/Main/Text_02/Text_02");
        _buyTeam = FindButton("Main/ButtonBuy");
        _needMoney = FindText("Main/ButtonBuy/Text");
    }

    protected override void OnCreate()
    {
        InitButton();
    }

    public void OnShow(ProduceTeamInfo produce, P_ProduceItem info)
    {
        _produce = produce;
        _info = info;
        int currentBarrackLv = Uinfo.Instance.Building.GetBuildingLv(_info.building_pos);
        // Capacity is the level's base plus the bonus for queues already bought, e.g. 100 + 20 =
        // 120.
        int currentCap = Cfg.RobotFactory.GetRobotCap(currentBarrackLv) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produce.AddedProduceListNum);
        _currentTeamNum.text = Lang.Get("当前募兵队列：") + _produce.GetTotalTeamNum();
        _currentRobotFactoryCap.text = Lang.Get("兵营容量上限：") + currentCap;
        _addTeamNum.text = Lang.Get("募兵队列：") + _produce.GetTotalTeamNum() + "<Color=#00ff00ff>+1</Color>";
        // The gain shown is for the next purchase (GetRobotIncreaseCap already looks one past the bought count).
        _addRobotFactoryCap.text = Lang.Get("兵营容量") + "：" + currentCap + "<Color=#00ff00ff>+" + Cfg.RobotFactory.GetRobotIncreaseCap(_produce.AddedProduceListNum) + "</Color>";
        _needMoney.text = _produce.GetIncreaseTeamPrice().ToString();
    }

    private void InitButton()
    {
        _buyTeam.onClick.SetListener(delegate
        {
            //生产队列扩展次数是否饱和
            if (_produce.AddedProduceListNum >= _produce.MaxIncreasedTeamNum)
                {
                    // Once the bought count reaches MaxIncreasedTeamNum, the dialog shows an alert
                    // and stops before asking about gold.
                    Alert.Ok(Lang.Get("已经扩展到最大数目了！"));
                    return;
                }
            string tip = string.Format(Lang.Get("是否花费{0}氪晶购买一个生产队列?"), _produce.GetIncreaseTeamPrice());
            string teamTipStr = Lang.Get("生产队列+1");

            // Robot factory positions get recruit-queue wording; other buildings keep the
            // production-queue text.
            if (Cfg.Building.IsRobotFactory(_info.building_pos))
            {
                tip = string.Format(Lang.Get("是否花费{0}氪晶购买一个征兵队列?"), _produce.GetIncreaseTeamPrice());
                teamTipStr = Lang.Get("征兵队列+1");
            }

            var dia = Alert.YesNo(tip);
            dia.SetYesCallback(delegate
            {
                // Only when the gold check passes does the confirmation close and the purchase
                // request go out; otherwise the confirmation simply closes.
                if (new ItemGold(_produce.GetIncreaseTeamPrice()).CheckWithFalseHandle())
                {
                    dia.Close();
                    // After the queue is added, the dialog shows a message, then OnTeamIncreased
                    // and OnShow run on the robot factory dialog if it is open. The callback uses
                    // the captured _info for the building position.
                    _produce.IncreaseTeam(() =>
                    {
                        MessageManager.Show(teamTipStr);
                        var robotFactoryDia = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
                        if (robotFactoryDia != null)
                        {
                            robotFactoryDia.OnTeamIncreased();
                            robotFactoryDia.OnShow(_info.building_pos, -1, 0);
                        }
                    });

                    // This dialog closes right after the request is sent, without waiting for the
                    // IncreaseTeam callback.
                    if (DialogManager.IsDialogShown("_D_BarracksExtend"))
                    {
                        DialogManager.CloseDialog<_D_BarracksExtend>();
                    }
                }
                else
                {
                    dia.Close();
                }
            });
        });
    }
}
