/*
 * Drives the three-option battle-type panel of the fleet action dialog. Init builds one item per
 * type and wires the confirm button. Show fills in the target, coordinate and base travel time and
 * picks a default type. A click on an item comes back through ChoseActionType. Every choice is
 * pushed to the main dialog as the chosen item's parameters, so Show must follow Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class _FleetAction_BattleType
{
    [SerializeField]
    _D_FleetAction_war _mainDialog;
    [SerializeField]
    _FleetAction_BattleTypeItem[] _typeItem;
    [SerializeField]
    Text _txtTarget;
    [SerializeField]
    Text _txtPosition;
    [SerializeField]
    Text _txtTime;
    [SerializeField]
    Button _btnConfirm;

    //位置改变时需要重刷界面的是目标

    P_WorldUnitInfo _targetInfo;
    ObjectGroup UI;
    public void Init(_D_FleetAction_war a, ObjectGroup obj)
    {
        _mainDialog = a;
        UI = obj;
        // Items are created in code with types 1 to 3 and bound to the children named _typeItem0
        // to _typeItem2.
        _typeItem = new _FleetAction_BattleTypeItem[3];
        //闪1
        //袭2
        //远3->2
        for (int i = 0; i < 3; i++)
        {
            _typeItem[i] = new _FleetAction_BattleTypeItem();
            _typeItem[i].Init(this, i + 1, UI.Get<ObjectGroup>("_typeItem" + i));
        }

        _txtTarget = UI.Get<Text>("_txtTarget");
        _txtPosition = UI.Get<Text>("_txtPosition");
        _txtTime = UI.Get<Text>("_txtTime");
        _btnConfirm = UI.Get<Button>("_btnConfirm");
        _btnConfirm.onClick.AddListener(
        () =>
        {
            UI.gameObject.SetActive(false);
            _mainDialog.Close();
        }
        );
    }


    //初始化
    public void Show(P_WorldUnitInfo targetInfo)
    {
        _targetInfo = targetInfo;
        _txtTarget.text = targetInfo.GetPlanetLvName();
        _txtPosition.text = string.Format("{0}{1}", Lang.Get("坐标:"), WorldPositionCul.PlanetId_to_WorldPos_String(targetInfo.planet_id));
        var time = WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id);
        _txtTime.text = string.Format("{0} {1}", Lang.Get("基础航行时间"), WorldUtils.CountTime(time));
        GiveMeActionBasicInfo();
        UI.gameObject.SetActive(true);
        _mainDialog.SetActionType(_typeItem[_chosenIndex].GetActionParams());
    }

    //从最低费用的有效行动方式开始提供默认行动方式
    int _chosenIndex;
    private void GiveMeActionBasicInfo()
    {
        // The first enabled item in array order wins. The third type is enabled at every distance
        // in SetTarget, so the index never stays at -1 here.
        _chosenIndex = -1;
        for (int i = 0; i < 3; i++)
        {
            _typeItem[i].SetTarget(_targetInfo);
            if (_chosenIndex < 0 && _typeItem[i].EnableAttack())
            {
                _chosenIndex = i;
            }
        }
    }

    //进入中间对话框
    public void ChoseActionType(int actionIndex)
    {
        //actionIndex从0开始，对应接口从1开始
        SetActionType(actionIndex);
        // Once the choice has been passed on, the main dialog switches to its fleet view and this
        // panel hides.
        _mainDialog.SetShowFLeetManager();
        UI.gameObject.SetActive(false);
    }

    private void SetActionType(int actionIndex)
    {
        _chosenIndex = actionIndex;
        for (int i = 0; i < _typeItem.Length; i++)
        {
            _typeItem[i].SetChosen(i == _chosenIndex);
        }
        _mainDialog.SetActionType(_typeItem[_chosenIndex].GetActionParams());
    }

}
