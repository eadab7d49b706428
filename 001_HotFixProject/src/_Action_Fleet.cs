/*
 * Drives one fleet panel: it binds its widgets from an ObjectGroup, lays out six ship slots and
 * shows whether the fleet is in action, busy or too damaged to sail. Init must run before
 * CreateShipItemList, which clones the slot template and stores the owning _Action_FleetGroup that
 * the buttons forward to. Refresh keeps the ships whose status is 1, and RefreshFleetInfo places
 * them in slots by battle weight while summing their hp for the low-health check. The group then
 * calls SetInAction, SetBusy and SetFirsAttack to update tags, slide the ship row and pick which
 * button shows, and calls HealDone after each heal request returns.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class _Action_Fleet
{
    /// <summary>
    /// Team id this panel currently stands for; it is the key in every call back to the group and
    /// picks the title text.
    /// </summary>
    private int _teamId;
    private _Action_FleetGroup _fleetGroup;
    private bool _isActive = false;

    private bool _inAction = false;// 是否编队
    /// <summary>
    /// Summed hp and hp_max of the placed ships, rebuilt by RefreshFleetInfo and HealDone and read
    /// by CheckAvalble.
    /// </summary>
    private int hp_gen;
    private int hpMax_gen;
    private bool _busy = false;// 执行行动
    private bool _hpLow = false;// 生命值过低

    /// <summary>
    /// Tween length in seconds for tag fades and the ship row slide.
    /// </summary>
    private static float _durTime = 0.6f;
    /// <summary>
    /// World x of the ship row: index 0 when idle, index 1 when in action.
    /// </summary>
    private float[] _localX;


    #region UI
    private RectTransform _shipItemRoot;// 摆Item的root
    private Transform[] _shipRoots;// 摆放位置
    private GameObject _effetRoot;// 特效位置

    private GameObject _tagInAction;
    private GameObject _tagReady;
    private GameObject _tagBusy;// 执行行动
    private GameObject _tagActoin;
    private GameObject _tagHpLow;// 生命值过低
    private GameObject _shipItem0;
    private Text _txtIndexTitle;
    private Text _txtNotInAction;
    private Text[] _tagCN, _tagEN;
    /// <summary>
    /// Six slots, indexed the same as the position0 to position5 anchors.
    /// </summary>
    private _FleetAction_ShipItem[] _shipItems = new _FleetAction_ShipItem[6];
    private Button _btnInAction;
    private Button _btnMoveForward;
    private Button _btnAddSoldier;
    private Button _btnIndex;
    #endregion

    private ObjectGroup UI;

    private List<P_ShipInfo> _fleetInfo = new List<P_ShipInfo>();

    /// <summary>
    /// Front-row slots in fill order: the middle slot 1 first, then 0, then 2.
    /// </summary>
    private static int[] frontPos = new int[] { 1, 0, 2 };
    /// <summary>
    /// Back-row slots in fill order.
    /// </summary>
    private static int[] secondPos = new int[] { 3, 4, 5 };
    /// <summary>
    /// Whether any placed ship needs healing; read by the group's pre-battle heal check through
    /// NeedHeal.
    /// </summary>
    private bool _NeedHeal;

    public void Init(ObjectGroup objectGroup)
    {
        UI = objectGroup;

        _localX = new float[2] { -6.3f, -0.5f };
        _shipItemRoot = UI.Get<RectTransform>("_shipItemRoot");
        _shipRoots = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            _shipRoots[i] = UI.Get<Transform>("position" + i);
        }
        _effetRoot = UI.Get<Transform>("_effetRoot").gameObject;

        _tagInAction = UI.Get<Transform>("_tagInAction").gameObject;
        _tagReady = UI.Get<Transform>("_tagReady").gameObject;
        _tagBusy = UI.Get<Transform>("_tagBusy").gameObject;
        _tagHpLow = UI.Get<Transform>("_tagHpLow").gameObject;
        _tagActoin = UI.Get<Transform>("_tagAction").gameObject;
        _shipItem0 = UI.Get<Transform>("_shipItem0").gameObject;
        _txtIndexTitle = UI.Get<Text>("_txtIndexTitle");
        _tagCN = new Text[6];
        for (int i = 0; i < _tagCN.Length; i++)
        {
            _tagCN[i] = UI.Get<Text>("_tagCN" + i);
        }
        _tagEN = new Text[6];
        for (int i = 0; i < _tagEN.Length; i++)
        {
            _tagEN[i] = UI.Get<Text>("_tagEN" + i);
        }

        _btnInAction = UI.Get<Button>("_btnInAction");
        _btnMoveForward = UI.Get<Button>("_btnMoveForward");
        _btnAddSoldier = UI.Get<Button>("_btnAddSoldier");
        _btnIndex = UI.Get<Button>("_btnIndex");

        // Chinese, Korean and Japanese use the CN label set and every other language the EN set;
        // the sixth label of the chosen set also serves as the not-in-action text.
        switch (LangManager.GetCurrentLangCode())
        {
            case "zh":
            case "zh-HK":
            case "zh-TW":
            case "ko":
            case "ja":
                for (int i = 0; i < _tagCN.Length; i++)
                {
                    _tagCN[i].gameObject.SetActive(true);
                    _tagEN[i].gameObject.SetActive(false);
                }
                _txtNotInAction = UI.Get<Text>("_tagCN5");
                break;
            default:
                for (int i = 0; i < _tagEN.Length; i++)
                {
                    _tagCN[i].gameObject.SetActive(false);
                    _tagEN[i].gameObject.SetActive(true);
                }
                _txtNotInAction = UI.Get<Text>("_tagEN5");
                break;
        }
        _tagInAction.SetActive(true);
        _tagReady.SetActive(true);

        _btnInAction.onClick.AddListener(CallInActive);
        // A heal request only queues this team id on the group; the group's Update sends it.
        _btnAddSoldier.onClick.AddListener(() => { CallHealShip(); });
        // Moves this fleet one place forward; the group reads the place before teamId, so this
        // needs a teamId of 2 or more, and SetFirsAttack keeps the button hidden for team 1.
        _btnMoveForward.onClick.AddListener(() => { _fleetGroup.TeamIndexChange(_teamId); });
    }

    public void CallInActive()
    {
        // Busy or low-hp fleets cannot be toggled; otherwise the toggle goes through the group so
        // its mode rules, such as one fleet at a time, apply.
        if (!_busy && !_hpLow)
        {
            _fleetGroup.SetFleetInAction(_teamId, !GetInAction());
        }
    }

    public int GetTeamId()
    {
        return _teamId;
    }

    public bool GetInAction()
    {
        return _inAction;
    }

    /// <summary>
    /// Snaps to idle with no tween: tags are set instantly and the row jumps to the idle x, with
    /// any running slide killed first so it cannot pull the row back.
    /// </summary>
    public void Reset()
    {
        _inAction = false;
        TagFade(_tagInAction, 0, 0f);
        TagFade(_tagReady, 1, 0f);

        //编队状态回退到0状态
        _shipItemRoot.DOKill();
        _shipItemRoot.position = new Vector3(_localX[0], _shipItemRoot.position.y, _shipItemRoot.position.z);
    }

    public void SetInAction(bool x)
    {
        _effetRoot.SetActive(false);
        // A repeat call with the same state returns after only hiding the effect, so no tween
        // restarts.
        if (_inAction == x)
        {
            return;
        }

        _inAction = x;
        _shipItemRoot.DOKill();
        if (_inAction)
        {
            //战斗状态
            TagFade(_tagReady, 0, _durTime);
            TagFade(_tagInAction, 1, _durTime);
            _shipItemRoot.DOMoveX(_localX[1], _durTime);

            // The effect is revealed only when its own slide finishes, at 0.9 of the row's
            // duration (0.54 s with 0.6).
            _effetRoot.transform.DOKill();
            _effetRoot.transform.DOMoveX(0, _durTime * 0.9f).OnComplete(() => { _effetRoot.SetActive(true); });
        }
        else
        {
            // 非战斗状态
            TagFade(_tagInAction, 0, _durTime);
            TagFade(_tagReady, 1, _durTime);
            _shipItemRoot.DOMoveX(_localX[0], _durTime);
        }
    }

    /// <summary>
    /// fadein 1 shows and 0 hides. With a positive duration each graphic first jumps to the
    /// opposite alpha and then tweens, so a fade-in always starts from transparent; with zero
    /// duration the alpha is set at once. RGB channels are kept.
    /// </summary>
    private void TagFade(GameObject tag, int fadein, float durTime)
    {
        var _txts = tag.GetComponentsInChildren<MaskableGraphic>();
        foreach (var item in _txts)
        {
            item.DOKill();
            if (durTime > 0)
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, 1 - fadein);
                item.DOFade(fadein, durTime);
            }
            else
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, fadein);
            }
        }
    }

    /// <summary>
    /// Clones the slot template six times, places each clone at the matching position anchor inside
    /// the ship row and starts it empty through SetInfo().
    /// </summary>
    public void CreateShipItemList(_Action_FleetGroup fleetGroup, int index)
    {
        this._fleetGroup = fleetGroup;
        GameObject newDot;
        _FleetAction_ShipItem rt;

        Vector2 sizedata = new Vector2();
        for (int i = 0; i < 6; i++)
        {
            newDot = GameObject.Instantiate(_shipItem0);
            newDot.SetActive(true);

            sizedata.x = _shipRoots[i].transform.localPosition.x;
            sizedata.y = _shipRoots[i].transform.localPosition.y;

            RectTransform RT = newDot.gameObject.GetComponent<RectTransform>();
            RT.SetParent(_shipItemRoot);
            RT.anchoredPosition3D = new Vector3(sizedata.x, sizedata.y, 0);
            RT.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            rt = new _FleetAction_ShipItem();
            rt.Init(newDot.GetComponent<ObjectGroup>());
            _shipItems[i] = rt;
            _shipItems[i].gameObject.name = "SHIP" + i;
            rt.SetInfo();
        }
    }

    /// <summary>
    /// 获取编队出战士兵数
    /// </summary>
    public int GetActionSoldierNumber()
    {
        // Sums the soldier counts of all six slots; the group adds this only for fleets in action.
        int num = 0;
        for (int i = 0; i < _shipItems.Length; i++)
        {
            num += _shipItems[i].GetSoldierNum();
        }
        return num;
    }

    /// <summary>
    /// Runs for every fleet after a heal batch, healed or not: slots that needed healing reload
    /// their hp, the hp totals are rebuilt from every slot holding a ship, and the low-hp test
    /// reruns. The cost is refreshed for fleets in action so the group's soldier total follows any
    /// change.
    /// </summary>
    public void HealDone()
    {
        hp_gen = 0;
        hpMax_gen = 0;
        for (int i = 0; i < _shipItems.Length; i++)
        {
            if (_shipItems[i].NeedHeal())
            {
                _shipItems[i].RefreshShipHP();
            }
            if (_shipItems[i].ShipExist())
            {
                hp_gen = _shipItems[i].GetShipInfo().hp + hp_gen;
                hpMax_gen = _shipItems[i].GetShipInfo().hp_max + hpMax_gen;
            }
        }
        RefreshShipHpState();

        if (_inAction)
        {
            _fleetGroup.RefreshActionCost();
        }

        // Cleared after RefreshShipHpState has already set the heal button, so the group's
        // pre-battle check skips this fleet until the next Refresh.
        _NeedHeal = false;
        CheckAvalble();
    }

    private void CallHealShip()
    {
        _fleetGroup.AddHealFleet(_teamId);
    }

    /// <summary>
    /// Lays the stored ships out in slots, sums their hp, shows the heal button when any ship needs
    /// healing and may queue an automatic heal.
    /// </summary>
    private void RefreshFleetInfo()
    {
        bool _needHeal = false;
        int _frontIndex = 0;
        int _secondIndex = 0;
        hp_gen = 0;
        hpMax_gen = 0;
        int index;

        List<P_ShipInfo> fleet_info = new List<P_ShipInfo>();
        JDDebug.Dump(_fleetInfo, "");
        // Sort order by battle_weight: every weight-1 ship first, then weight 3, then weight 2;
        // ships with any other weight are neither placed nor counted in hp.
        int[] weight_index = new int[] { 1, 3, 2 };
        cfg_battle_ship shipdata;
        foreach (var item in weight_index)
        {
            foreach (P_ShipInfo info in _fleetInfo)
            {
                shipdata = Cfg.Ship.GetPlayerShipData(info.ship_id);
                if (shipdata.battle_weight == item)
                    fleet_info.Add(info);
            }
        }

        // Empties every slot before placing so ships from an earlier refresh do not linger.
        for (int i = 0; i < _shipItems.Length; i++)
        {
            _shipItems[i].SetInfo();
        }
        for (int i = 0; i < fleet_info.Count; i++)
        {
            if (i < fleet_info.Count && fleet_info[i] != null)
            {
                var shipInfo = Cfg.Ship.GetPlayerShipData(fleet_info[i].ship_id);
                hp_gen = fleet_info[i].hp + hp_gen;
                hpMax_gen = fleet_info[i].hp_max + hpMax_gen;

                // Weight 1 fills the front and spills into the back; weight 3 does the reverse;
                // other weights go front unless the front has more ships than the back or is full.
                // Example with weights 1,1,1,1,3,2: the three 1s take slots 1, 0 and 2, the fourth
                // takes 3, the 3 takes 4, and the 2, with the front full, takes 5.
                switch (shipInfo.battle_weight)
                {
                    case 1:
                        if (_frontIndex <= 2)
                        {
                            index = frontPos[_frontIndex];
                            _frontIndex++;
                        }
                        else
                        {
                            index = secondPos[_secondIndex];
                            _secondIndex++;
                        }
                        break;
                    case 3:
                        if (_secondIndex <= 2)
                        {
                            index = secondPos[_secondIndex];
                            _secondIndex++;
                        }
                        else
                        {
                            index = frontPos[_frontIndex];
                            _frontIndex++;
                        }
                        break;
                    default:
                        if (_frontIndex > _secondIndex || _frontIndex > 2)
                        {
                            index = secondPos[_secondIndex];
                            _secondIndex++;
                        }
                        else
                        {
                            index = frontPos[_frontIndex];
                            _frontIndex++;
                        }
                        break;
                }

                _shipItems[index].SetInfo(fleet_info[i]);
                if (_shipItems[index].NeedHeal())
                {
                    _needHeal = true;
                }

            }
        }

        _NeedHeal = _needHeal;
        if (_needHeal)
        {
            _btnAddSoldier.gameObject.SetActive(true);
            // With the auto-supply option on and soldiers in stock, the heal is queued at once.
            if (WorldTrigger.Inst.AutoShipSoldier() && Uinfo.Instance.Soldier.GetAllSoldierNum() > 0)
                CallHealShip();
        }
        else
        {
            _btnAddSoldier.gameObject.SetActive(false);
        }

        // Title keys for fleets one, two and three; any id other than 1 or 2 gets the third.
        switch (_teamId)
        {
            case 1: _txtIndexTitle.text = Lang.Get("第一舰队"); break;
            case 2: _txtIndexTitle.text = Lang.Get("第二舰队"); break;
            default: _txtIndexTitle.text = Lang.Get("第三舰队"); break;
        }
    }

    /// <summary>
    /// index is this fleet's rank among fleets in action, or -1 when it is not in action: rank 0
    /// shows the index badge, later ranks show move-forward for teams other than 1, and -1 leaves
    /// only the not-in-action text.
    /// </summary>
    public void SetFirsAttack(int index)
    {
        _btnIndex.gameObject.SetActive(false);
        _btnMoveForward.gameObject.SetActive(false);
        _txtNotInAction.gameObject.SetActive(true);

        int pos = index;
        if (pos == 0)
        {
            _btnIndex.gameObject.SetActive(true);
            _txtNotInAction.gameObject.SetActive(false);
        }
        else if (index > 0)
        {
            _btnMoveForward.gameObject.SetActive(_teamId != 1 && _inAction);
            _txtNotInAction.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes the heal flag and button from the slots without touching hp totals or queuing an
    /// automatic heal.
    /// </summary>
    private void RefreshShipHpState()
    {
        bool _needHeal = false;
        for (int i = 0; i < _shipItems.Length; i++)
        {
            if (_shipItems[i].NeedHeal() == true)
            {
                _needHeal = true;
            }

        }

        _NeedHeal = _needHeal;
        if (_needHeal)
        {
            _btnAddSoldier.gameObject.SetActive(true);
        }
        else
        {
            _btnAddSoldier.gameObject.SetActive(false);
        }

    }

    public bool NeedHeal()
    {
        return _NeedHeal;
    }
    public void CloseMod()
    {
        _isActive = false;
        UI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Writes the new id into each stored ship info as well as the title.
    /// </summary>
    public void SetTeamId(int teamId)
    {
        this._teamId = teamId;
        foreach (var item in _fleetInfo)
        {
            item.team_id = this._teamId;
        }
        switch (_teamId)
        {
            case 1: _txtIndexTitle.text = Lang.Get("第一舰队"); break;
            case 2: _txtIndexTitle.text = Lang.Get("第二舰队"); break;
            default: _txtIndexTitle.text = Lang.Get("第三舰队"); break;
        }
    }
    /// <summary>
    /// Shows the panel and keeps only ships whose status is 1 before laying them out.
    /// </summary>
    public void Refresh(List<P_ShipInfo> fleetInfo, int teamId)
    {
        _isActive = true;
        this._teamId = teamId;
        UI.gameObject.SetActive(true);
        _fleetInfo.Clear();
        foreach (var shipInfo in fleetInfo)
        {
            if (shipInfo.status == 1)
            {
                _fleetInfo.Add(shipInfo);
            }
        }
        RefreshFleetInfo();
    }
    public bool CheckBusy()
    {
        return _busy || _hpLow;
    }

    public void CheckAvalble()
    {
        // Low when there is no max hp at all or hp is under 10% of max: hp 90 of 1000 is low
        // (below 100), while 100 of 1000 is not.
        if (hpMax_gen == 0 || (float)hp_gen < ((float)hpMax_gen) * 0.1f)
        {
            _hpLow = true;
            _tagHpLow.gameObject.SetActive(true);
            _tagActoin.gameObject.SetActive(false);
        }
        else
        {
            _hpLow = false;
            _tagHpLow.gameObject.SetActive(false);
            _tagActoin.gameObject.SetActive(true);
        }

        _tagBusy.gameObject.SetActive(_busy);
        // Busy or low hp both hide the ready tag; the busy tag object itself is active only when
        // _busy is set.
        if (_busy || _hpLow)
        {
            //繁忙
            TagFade(_tagBusy, 1, 0f);
            _tagReady.gameObject.SetActive(false);
        }
        else
        {
            _tagBusy.gameObject.SetActive(false);
            _tagReady.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The group sets this from whether the player's current fleet actions list this team, and the
    /// availability check reruns.
    /// </summary>
    public void SetBusy(bool x)
    {
        this._busy = x;
        CheckAvalble();
    }

    public bool IsActive()
    {
        return _isActive;
    }
}
