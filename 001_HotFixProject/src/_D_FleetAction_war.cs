/*
 * Sends the player's selected fleets against a world target. InitRef instantiates the fleet-group
 * prefab under its anchor and builds the battle-type module. OnShowPlayerWar stores the target and
 * refreshes both modules, and SetActionType supplies the name, travel time and cost that SetAction
 * reads, so it has to run before the action button is used. Pressing the button goes through
 * WorldFleetInfo.Inst.CheckFleet_Alert with SetAction as the continuation. SetAction checks
 * energy, fleet selection and the cost item before sending createAtkUserGroup; on success the
 * local ship yard, resources and cost are updated and the dialog closes.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
// 出征Dialog,里面包含多个MOD
public class _D_FleetAction_war : Dialog, DialogFleetAction
{
    private ActionTypeParams _actionTypeParams;
    /// <summary>
    /// InitRef replaces any serialized value with a new module instance.
    /// </summary>
    [SerializeField]
    private _FleetAction_BattleType _battleTypeMod;
    private GameObject _fleetManager;
    private Button _btnAction;
    private Text _text_BattletypeReachtime;
    private Text _text_CostAF;
    private Text _text_CostEng;
    private Text _txtActionConfirm;
    private Text _textAF;
    private Transform _fleetModAnchor;

    public _Action_FleetGroup _myFleetMod;
    private P_WorldUnitInfo _targetInfo;
    private long _costEng;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _fleetManager = UI.Get<Transform>("_fleetManager").gameObject;
        _btnAction = UI.Get<Button>("_btnAction");
        _text_BattletypeReachtime = UI.Get<Text>("_text_BattletypeReachtime");
        _text_CostAF = UI.Get<Text>("_text_CostAF");
        _textAF = UI.Get<Text>("Text_AF");
        _text_CostEng = UI.Get<Text>("_text_CostEng");
        _txtActionConfirm = UI.Get<Text>("_txtActionConfirm");
        _fleetModAnchor = UI.Get<Transform>("_fleetModAnchor");
        var myPrefab = AssetBundleLoader.Load<GameObject>("pfb_Action_FleetGroup");
        GameObject go = GameObject.Instantiate(myPrefab);

        // Passing false keeps the prefab's local position, rotation and scale under the anchor
        // instead of preserving its world placement.
        go.transform.SetParent(_fleetModAnchor, false);
        _myFleetMod = new _Action_FleetGroup();
        _myFleetMod.Init(this, this, go.GetComponent<ObjectGroup>());
        _myFleetMod.InitFleets(this, this);
        _battleTypeMod = new _FleetAction_BattleType();
        _battleTypeMod.Init(this, UI.Get<ObjectGroup>("_battleTypeMod"));
    }

    private void RefreshWhenAction()
    {
        // Ship yard and resources are refreshed from the server with empty callbacks, while the
        // action cost is deducted locally right away: cost id 13 through Player.AddTili, any other
        // id through AddItem with the negated count.
        Uinfo.Instance.ShipYard.Refresh(() => { });
        Uinfo.Instance.Res.Refresh(() => { });

        if (_actionTypeParams.cost.id == 13)
        {
            Uinfo.Instance.Player.AddTili(-_actionTypeParams.cost.count);
        }
        else
        {
            Uinfo.Instance.AddItem(_actionTypeParams.cost.id, -_actionTypeParams.cost.count, false);
        }
    }


    public void SetActionType(ActionTypeParams actionParams)
    {
        _actionTypeParams = actionParams;
        // Shows the action name, a localized travel-time label and the formatted travel time in
        // coloured rich text. The cost labels show the cost count and the cost item's name.
        _text_BattletypeReachtime.text = string.Format("<color=#00FFFFFF>{0}</color> {1} <color=#FFFF66FF>{2}</color>",
            _actionTypeParams.name, Lang.Get("舰队航行时间"),
            WorldUtils.CountTime(_actionTypeParams.time));
        _text_CostAF.text = _actionTypeParams.cost.count.ToString();
        _textAF.text = string.Format(Lang.Get("消耗{0}") + "：", Cfg.Item.GetItemName(_actionTypeParams.cost.id));
    }


    private void SetDefense()
    {
    }
    private void SetAction()
    {
        // Checks run in order, and each failure returns before any request is sent: first the
        // stored energy is compared with _costEng, which RefreshActionCost resets to 0; then the
        // fleet module's attack list must not be empty.
        if (_costEng > Uinfo.Instance.Res.GetResNum(ResType.Energy))
        {
            var alert = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
            alert.SetCallback(() =>
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
            });
            return;
        }

        var fleets = _myFleetMod.GetAtkList();
        if (string.IsNullOrEmpty(fleets))
        {
            MessageManager.Show(Lang.Get("请选择出征舰队"));
            return;
        }

        bool canSend = true;
        // For any cost id other than 10034, the cost count is checked through ItemTili. A false
        // result only stops the request; it does not return early.
        if (_actionTypeParams.cost.id != 10034)
        {
            var chip = new ItemTili(_actionTypeParams.cost.count);
            if (chip.CheckWithFalseHandle(null) == false)
                canSend = false;
        }

        if (canSend)
        {
            Rpc.SendWithTouchBlocking("createAtkUserGroup",
                Json.ToJsonString(_targetInfo.planet_id, fleets, _actionTypeParams.type),
                (data) =>
                {
                    // The first element of the reply is the result flag. A value of 1 refreshes
                    // local data, plays the sounds and closes the dialog; any other value shows
                    // the translated message from the second element.
                    if ((int)data[0] == 1)
                    {
                        RefreshWhenAction();
                        TO_Report.Inst.PlaySound(10003);
                        Close();
                        Game.Instance.AudioManager.PlaySound(AudioType.Effect, 17);
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString((data[1]).ToString()));
                    }
                });
        }

        // Runs whether or not the request was sent, but not after either of the two early returns
        // above.
        Uinfo.Instance.Player.RefreshProtectTs();
    }
    protected override void OnCreate()
    {
        _txtActionConfirm.text = Lang.Get("出击");
        _btnAction.onClick.AddListener(() =>
        {
             WorldFleetInfo.Inst.CheckFleet_Alert(_targetInfo, SetAction);
        });
    }

    public void OnShowPlayerWar(P_WorldUnitInfo targetInfo)
    {
        // 数据准备
        _targetInfo = targetInfo;
        _battleTypeMod.Show(targetInfo);
        _myFleetMod.Refresh(FLEET_MODE.AT_WILL);

        _fleetManager.SetActive(false);
    }

    public void SetShowFLeetManager()
    {
        _fleetManager.SetActive(true);
    }

    public void RefreshActionCost(int soldierNum)
    {
        _costEng = 0;
        _text_CostEng.text = _costEng.ToString();
    }
}
