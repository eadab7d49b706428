/*
 * Backs one battle-type button. SetTarget decides from the base travel time whether the type can
 * be used, what travel time it gives and what it costs. It stores all of this in one
 * ActionTypeParams object, which GetActionParams hands out. The cost starts from a per-type
 * default minus a chief bonus. It is paid with item 10034 at five points per item when the bag
 * holds enough, and directly in points otherwise. Init must run before SetTarget, since SetTarget
 * uses the bound widgets and the type name.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class _FleetAction_BattleTypeItem
{
    _FleetAction_BattleType _mainMod;
    Button _button;

    Text _txtTime;
    Text _txtCost;
    Transform _IconText;
    Text _ItemCost;
    Text _textCost_free;
    Button _ItemBtn;

    //这个type是从1开始的，用以区分
    int _action_type;
    string _type_name;
    int _type_CostAF;
    int _action_index;

    bool _isChosen;
    P_WorldUnitInfo _targetInfo;
    bool _enableAttack;

    ObjectGroup UI;
    public void Init(_FleetAction_BattleType mod, int type, ObjectGroup obj)
    {
        _mainMod = mod;
        _action_type = type;
        UI = obj;
        _button = UI.Get<Button>("_button");

        _txtTime = UI.Get<Text>("_txtTime");
        _txtCost = UI.Get<Text>("_txtCost");
        _IconText = UI.Get<Transform>("IconText");
        _ItemCost = UI.Get<Text>("_ItemCost");
        _textCost_free = UI.Get<Text>("_txtCost_free");
        _ItemBtn = UI.Get<Button>("_ItemButton");
        // Zero-based index into the static per-type tables below.
        _action_index = _action_type - 1;
        SetTypeCostAf();
        // The item count is the point cost divided by five, rounded up: a cost of 8 needs 2 items.
        _ItemCost.text = string.Format("{0}x{1}",Cfg.Item.GetItemName(10034),Mathf.CeilToInt(_type_CostAF / 5f));
        _txtCost.text = string.Format("{0} x{1}", Lang.Get("消耗行动力"), _type_CostAF);
        _ItemBtn.onClick.AddListener(()=> {
            _D_ItemTip dialog = DialogManager.Show<_D_ItemTip>();
            dialog.OnShow(10034, Mathf.CeilToInt(_type_CostAF / 5f), _ItemBtn.transform.position,-1);
        });
        
        _button.onClick.AddListener(
        () =>
        {
            _mainMod.ChoseActionType(_action_index);
        }
        );
        switch (_action_type)
        {
            case 1:
                _type_name = Lang.Get("闪电战");
                break;
            case 2:
                _type_name = Lang.Get("突袭战");
                break;
            default:
                _type_name = Lang.Get("远征战");
                break;
        }
    }

    public void SetChosen(bool isChosen)
    {
        if (_isChosen != isChosen)
        {
            _isChosen = isChosen;
        }
    }

    public void SetTarget(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        var basicReachTime = WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id);
        var reachTime = basicReachTime;
        // Rules by base time t. Type 1 works only for t ≤ 300 and adds nothing. Type 2 works for t
        // ≤ 600 and adds 300 when t ≤ 300. Type 3 always works: it adds 600 when t ≤ 300, 300 when
        // 300 < t ≤ 600, and nothing beyond that.
        _enableAttack = true;
        switch (_action_type)
        {
            case 1:
                //闪电战可禁用条件
                if (basicReachTime > 300)
                {
                    _enableAttack = false;
                }
                else
                {//生效
                    _enableAttack = true;
                }
                break;

            case 2:
                if (basicReachTime > 600)
                {
                    _enableAttack = false;
                }
                else
                {
                    _enableAttack = true;
                    if (basicReachTime <= 300)
                    {
                        //生效
                        reachTime = basicReachTime + _type_DeltaReachTime[_action_index];
                    }
                }
                break;

            case 3:
                if (basicReachTime > 600)
                {
                    _enableAttack = true;
                }
                else
                {
                    _enableAttack = true;
                    if (basicReachTime > 300)
                    {//生效
                        // Reads one slot lower in the delta table, so 300 is added here instead of
                        // 600.
                        reachTime = basicReachTime + _type_DeltaReachTime[_action_index - 1];
                    }
                    else
                    {
                        //生效
                        reachTime = basicReachTime + _type_DeltaReachTime[_action_index];
                    }
                }
                break;
        }
        _button.gameObject.SetActive(_enableAttack);
        _txtTime.text = string.Format("{0} {1}",
            Lang.Get("航行时间"), WorldUtils.CountTime(reachTime));

        _actionParams.name = _type_name;
        _actionParams.type = _action_type;
        _actionParams.time = reachTime;
        _actionParams.cost = new P_Item();
        _actionParams.basicTime = basicReachTime;
        // Re-reads the current chief bonus, so the cost and labels follow it on every SetTarget,
        // not just at Init.
        SetTypeCostAf();
        _ItemCost.text = string.Format("{0}x{1}",Cfg.Item.GetItemName(10034),Mathf.CeilToInt(_type_CostAF / 5f));
        _txtCost.text = string.Format("{0} x{1}", Lang.Get("消耗行动力"), _type_CostAF);
        int PlayerItemCount =(int) Uinfo.Instance.Bag.GetItemCount(10034);
        _IconText.gameObject.SetActive(false);
        _textCost_free.gameObject.SetActive(false);
        _txtCost.gameObject.SetActive(false);
        // The action is free when the bonus removes the whole cost. Item 10034 is used when items
        // × 5 covers the cost, e.g. 2 items cover a cost of 10. Otherwise the full point cost is
        // charged under id 13. Only the label matching the chosen case stays visible.
        if (_type_CostAF == 0)
        {
            _textCost_free.gameObject.SetActive(true);
            _actionParams.cost.id = 13;
            _actionParams.cost.count = 0;
        }
        else if (PlayerItemCount * 5 >= _type_CostAF)
        {
            _IconText.gameObject.SetActive(true);
            _actionParams.cost.id = 10034;
            _actionParams.cost.count = Mathf.CeilToInt(_type_CostAF / 5f);
        }
        else  {
            _txtCost.gameObject.SetActive(true);
            _actionParams.cost.id = 13;
            _actionParams.cost.count = _type_CostAF;
        }
    }

    public bool EnableAttack()
    {
        return _enableAttack;
    }

	private void SetTypeCostAf()
	{
		int buff = Cfg.ChiefRights.GetBaseWarAFbuf(Uinfo.Instance.Player.Info.uchief);
		// Defaults are 5, 10 and 20 by type. The bonus is subtracted and the result floored at
		// zero, so a bonus of 7 makes type 1 free and type 2 cost 3.
		_type_CostAF = Math.Max(0, _type_CostAF_default[_action_index] - buff);
	}
    ActionTypeParams _actionParams = new ActionTypeParams();
    public ActionTypeParams GetActionParams()
    {
        return _actionParams;
    }
    //三个值分别是闪袭远
    static int[] _type_CostAF_default = new int[] { 5, 10, 20, };

    /// <summary>
    /// Extra travel seconds indexed by slot; SetTarget reads them only for types 2 and 3.
    /// </summary>
    static int[] _type_DeltaReachTime = new int[] { 0, 300, 600, };
}

public class ActionTypeParams
{
    public string name;
    public int type;
    public P_Item cost;
    public int time;
    public int basicTime;
}
