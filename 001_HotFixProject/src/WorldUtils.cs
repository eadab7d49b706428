/*
 * Collects world-map helpers: base relocation through a buy-item dialog and server calls, planet
 * icon and state sprite lookup, time formatting, and travel-time and energy-cost formulas. It also
 * caches server values for the map step and the highest beaten pirate level. That cached state
 * (_mapStep, _pirateWinLv, _dgRoot) lives on the lazily created Inst object, while most helpers
 * are static. Init must run before GetStateName, because it builds STATE_NAME, and it subscribes
 * to a server push that updates the map step. BaseWarp needs SetDG first, since its completion
 * delay tweens that transform.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine.UI;

public class WorldUtils
{
    private Transform _dgRoot;

    public void SetDG(Transform a)
    {
        _dgRoot = a;
    }

    /// <summary>
    /// Runs after the moveCastle reply, possibly after BaseWarp's delay: it shows the new position
    /// of cid, then deducts the server's gold cost and the counted items locally.
    /// </summary>
    private void CallBaseWarpDone(int oriPos,int cid,P_Item useItem,SelectUseItem type, int price,int useCount)
    {
        MessageManager.Show(string.Format(Lang.Get("指挥官，基地已迁移至{0}"),
            WorldPositionCul.PlanetId_to_WorldPos_String(cid)));

        Uinfo.Instance.Player.AddGold(-price);
        Uinfo.Instance.AddItem(useItem.id, -useCount, false);

    }

    public void BaseWarp(int targetId=0)
    {
        // A fleet on an outgoing action blocks relocation, so the dialog is never shown.
        if(WorldFleetInfo.Inst.GetPlayerFleetActionS()!=null)
        {
            Alert.Ok(Lang.Get("舰队出征中，无法迁移基地"));
            return;
        }

        // The dialog's callback receives the chosen item, whether it is used from the bag or
        // bought, and a price; the move request is built and sent inside it.
        DialogManager.Show<_D_BuyProp>().SetPlanet(targetId).OnShow_2(PropType.BaseMigration,
            (P_Item useItem, SelectUseItem type, int cost_price) =>
            {
                int oriPos = Uinfo.Instance.Player.Info.castle_id;

                int id_target = targetId;

                WorldVector2 posTarget = WorldPosition.PlanetId_to_WorldPos(id_target);

                int _type = 0;

                int _sel=0;

                // _sel is 1 for an item from the bag and 2 for a purchase; item 12004 later
                // overrides it to 3.
                if (type == SelectUseItem.USE)
                {
                    _sel = 1;
                }
                else
                {
                    _sel = 2;
                }

                // Item ids map to the move type sent to the server; an unlisted id leaves _type at
                // 0, the same as 11000.
                switch(useItem.id)
                {
                    case 11000:
                        _type = 0;

                        break;
                    case 11001:
                        _type = 1;

                        break;
                    case 11002:
                        _type = 2;

                        break;

                    case 12004:
                        _type = 2;
                        _sel = 3;

                        break;
                }

                float orig_delta_time = Time.deltaTime;

                // Caps the deducted count at what the bag holds. For example, a count of 3 with 1
                // in the bag gives 1, and the purchase message below reports the other 2 as
                // bought.
                int itemNumUse = System.Math.Min(useItem.count, (int)Uinfo.Instance.Bag.GetItemCount(useItem.id));

                // The start-move event goes out before the request, so listeners react while the
                // reply is still pending.
                EventCenter.Instance.MovePlanet.Broadcast(oriPos, new P_MovePlanet(id_target, MovePlanetStep.StartMove));


                Rpc.SendWithTouchBlocking<P_MoveCastle>("moveCastle", Json.ToJsonString(_type,
                    _sel,(int)posTarget.x,(int)posTarget.y), (P_MoveCastle data) =>
                {
                    TO_Report.Inst.PlaySound(10005);

                    // Subtracts the change between the current Time.deltaTime and the value
                    // recorded before the request from 1.15 s. A positive result delays completion
                    // until _dgRoot's X-scale tween to 1 over that time ends; otherwise completion
                    // runs at once.
                    orig_delta_time = 1.15f - (Time.deltaTime - orig_delta_time);

                    if (orig_delta_time > 0f)
                    {
                        _dgRoot.DOScaleX(1f, orig_delta_time).OnComplete(() =>
                        {
                            CallBaseWarpDone(oriPos, data.target_castle_id, useItem, type, data.cost_gold, itemNumUse);
                        });
                    }
                    else
                    {
                        CallBaseWarpDone(oriPos, data.target_castle_id, useItem, type, data.cost_gold, itemNumUse);
                    }

                    if(type== SelectUseItem.USE)
                    {
                        MessageManager.Show(Lang.Get("使用{0}成功"), Cfg.Item.GetItemName(useItem.id));
                    }
                    else
                    {
                        MessageManager.Show(Lang.Get("购买  {0}x{1} ,并成功使用"), 
                            Cfg.Item.GetItemName(useItem.id),(useItem.count-itemNumUse));
                    }
                });
            });
    }

    /// <summary>
    /// Returns six ids at offsets +999, -1, -1000, -999, +1 and +1000, in that order; in
    /// GetAreaCenterPlanetId's layout a step of 1 moves along one axis and 1000 along the other.
    /// For example, 1150250 gives 1151249, 1150249, 1149250, 1149251, 1150251 and 1151250.
    /// </summary>
    public static int[] GetBorderPos(int planet_id)
    {
        int[] r = {
            planet_id + 999, planet_id - 1,	 planet_id - 1000,
                planet_id - 999, planet_id + 1,	 planet_id + 1000
        };
        return r;
    }

    public static void MoveToRandomPirate()
    {
        // A null result, meaning no pirate was found, is ignored silently here, unlike the menu
        // button.
        Uinfo.Instance.MapSearch.GetNextPiratePos((P_WorldUnitInfo_sim info) =>
        {
            if (info != null)
            {
                WorldTrigger.Inst.SetNextTargetPos(info.planet_id);
            }
        }, false);
    }

    public static void MoveBaseToNextGalaxy()
    {
        // The free-move request is sent only after the player confirms; the reply is the new
        // planet id, which the world view then moves to.
        _AlertYesNo alert = Alert.YesNo(Lang.Get("将基地迁移至新的星区"));
        alert.SetYesCallback(() =>
        {
            alert.Close();

            Rpc.SendWithTouchBlocking<int>("moveToMiddleFree", null,
                    delegate (int new_planet_id)
                    {
                        WorldTrigger.Inst.SetNextTargetPos(new_planet_id);
                    }
                 );
        });
    }

    public static void MoveBaseToCenterArea()
    {
        _AlertYesNo alert = Alert.YesNo(Lang.Get("将基地迁移至中心区域"));
        alert.SetYesCallback(() =>
        {
            alert.Close();
            // Same as the galaxy move, but it also broadcasts BaseWarp_CenterArea after moving the
            // view.
            Rpc.SendWithTouchBlocking<int>("moveToCenterFree", null,
                (new_planet_id) =>
                {
                    WorldTrigger.Inst.SetNextTargetPos(new_planet_id);
                    EventCenter.Instance.BaseWarp_CenterArea.Broadcast();
                }
                );
        });
    }
    /// <summary>
    /// Last map step received from the server or a push; it starts at 0.
    /// </summary>
    private int _mapStep;

    /// <summary>
    /// Highest pirate level won, as last reported by the server.
    /// </summary>
    private int _pirateWinLv;

    public static void SetAtkButtonSprite(Button b, bool enableAttack, Sprite bDefault = null)
    {
        // The flag is set to true before the test, so the button always gets bDefault, or btn_37
        // when none is given, with white text.
        enableAttack=true;
        // 允许无限次攻打
        if (!enableAttack)
        {
            b.image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_162");
            b.GetComponentInChildren<Text>().color = new Color(.8f, .8f, .8f);
        }
        else
        {
            if (bDefault == null)
            {
                bDefault = AssetBundleLoader.Load<Sprite>("Button/btn_37");
            }
            b.image.sprite = bDefault;
            b.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f);
        }
    }

    // 检测采集星球功能是否可用
    private static readonly int _step_OpenResPlanet = 50;

    /// <summary>
    /// 获取地图形式
    /// </summary>
    public void RefreshMapStep(System.Action<int> callback)
    {
        // The callback sees the new step first. WorldStepChanged fires only when the value differs
        // from the cached one and is not 0: 30 to 50 broadcasts, 50 to 50 does not.
        Rpc.Send<int>("getMapStep", null, (int step) =>
        {
            int old = _mapStep;
            _mapStep = step;

            if (callback != null)
            {
                callback(_mapStep);
            }

            if (old != _mapStep && _mapStep != 0)
            {
                EventCenter.Instance.WorldStepChanged.Broadcast(_mapStep);
            }
        });
    }

    public int GetMapStep()
    {
        return _mapStep;
    }

    public bool CheckUnlockResPlanet()
    {
        // True from map step 50 upward, the value in _step_OpenResPlanet; it stays false until a
        // step is fetched, because _mapStep starts at 0.
        return (_mapStep >= _step_OpenResPlanet);
    }

    public void RefreshPirateWinLv()
    {
        // Passes an empty callback, because the overload below calls its callback without a null
        // check.
        RefreshPirateWinLv((data) => { });
    }

    public void RefreshPirateWinLv(System.Action<int> callback)
    {
        Rpc.Send<int>("getWildBattleWinLv", null, (data) =>
        {
            _pirateWinLv = data;
            callback(GetEnableAttackPritateLv());
        });
    }

    /// <summary>
    /// One above the highest won level: after winning level 5 the player may attack level 6. It
    /// returns 1 until RefreshPirateWinLv has had a reply.
    /// </summary>
    public int GetEnableAttackPritateLv()
    {
        return _pirateWinLv + 1;
    }

    public void UpdateFleetBattleship()
    {
        Uinfo.Instance.ShipYard.Refresh(() =>
        {
            // The fleet dialog is refreshed only if one is currently open.
            var fleetDialog = DialogManager.GetInstanceOfDialog<_D_Fleet>();
            if (fleetDialog != null)
                fleetDialog.Refresh();
        });
    }

    public static Sprite GetPlanetIcon(P_WorldUnitInfo _planet)
    {
        // The three overloads differ only in which field supplies the state value.
        return GetPlanetIcon(_planet.land_type, _planet.land_lv, _planet.state, _planet.planet_id);
    }

    public static Sprite GetPlanetIcon(P_WorldUnitInfo_sim _planet)
    {
        return GetPlanetIcon(_planet.land_type, _planet.land_lv, _planet.ustate, _planet.planet_id);
    }

    public static Sprite GetPlanetIcon(P_WorldPlanetWar _planet)
    {
        return GetPlanetIcon(_planet.land_type, _planet.land_lv, _planet.def_state, _planet.planet_id);
    }

    private static string GetNpcPlanetIconPath(int land_type, int land_lv, int state, int planet_id)
    {
        // Clamps the level to 1..20 before the type lookup, so 0 becomes 1 and 25 becomes 20.
        land_lv = Mathf.Max(1, Mathf.Min(20, land_lv));
        var resquest = PlanetTypeID.GetNpcPlanetType_Detail(land_type, land_lv);
        string path = " ";
        var area = WorldPositionCul.GetAreaIndex(planet_id);
        switch (resquest)
        {
            case PlanetType.NPC_Ying:
                path = "World/PlanetIcon/staricons_01";
                break;
            case PlanetType.NPC_Xian:
                path = "World/PlanetIcon/staricons_02";
                break;
            case PlanetType.NPC_Jun:
                // For non-negative area indexes, every remainder 0..3 gives staricons_03.
                switch (area % 4)
                {
                    case 0:
                        path = "World/PlanetIcon/staricons_03";
                        break;
                    case 1:
                        path = "World/PlanetIcon/staricons_03";
                        break;
                    case 2:
                        path = "World/PlanetIcon/staricons_03";
                        break;
                    case 3:
                        path = "World/PlanetIcon/staricons_03";
                        break;
                }
                break;
            case PlanetType.NPC_JingyingJun:
                path = "World/PlanetIcon/staricons_04";
                break;
            case PlanetType.NPC_Fu:
                path = "World/PlanetIcon/staricons_05";
                break;
            case PlanetType.NPC_Zhou:
                // Only the listed area indexes set staricons_06; any other area keeps the path set
                // at the top of the method.
                switch(area)
                {
                    case 7:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 11:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 13:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 17:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 6:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 8:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 16:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                    case 18:
                        path = "World/PlanetIcon/staricons_06";
                        break;
                }
                break;
            case PlanetType.NPC_Ming:
                path = "World/PlanetIcon/staricons_07";
                break;
            case PlanetType.NPC_Du:
                switch (state)
                {
                    case 1:
                        path = "World/PlanetIcon/staricons_07";
                        break;
                    case 2:
                        path = "World/PlanetIcon/staricons_07";
                        break;
                    case 3:
                        path = "World/PlanetIcon/staricons_07";
                        break;
                    default:
                        path = "World/PlanetIcon/staricons_07";
                        break;
                }
                break;
            
            case PlanetType.NPC_Huang:
                path = "World/PlanetIcon/staricons_09";
                break;
            default:
                path = "World/PlanetIcon/staricons_01";
                break;
        }
        JDDebug.Dump(path);
        return path;
    }

    public static Sprite GetPlanetIcon(int land_type, int land_lv,int state, int planet_id)
    {
        string path = "World/PlanetIcon/staricons_01";
        int icon_id;

        switch (PlanetTypeID.GetPlanetType(land_type))
        {
            case PlanetType.Undefined:
                path = "World/PlanetIcon/staricons_01";
                break;

            case PlanetType.Player:
                // Player planets take a base icon by state (Empire 1, Republic 6, Union 11,
                // otherwise 1) plus a level step. Levels 0–6 add 0, 7–12 add 1, 13–18 add 2, 19
                // adds 3, and anything else, negative levels included, adds 4.
                icon_id = 1;
                switch (STATE_Utils.GetState(state))
                {
                    case PLANET_STATE.Empire:
                        icon_id = 1;
                        break;
                    case PLANET_STATE.Republic:
                        icon_id = 6;
                        break;
                    case PLANET_STATE.Union:
                        icon_id = 11;
                        break;
                }
                if (land_lv >= 0 && land_lv <= 6)
                {
                    icon_id = icon_id;
                }
                else if (land_lv > 6 && land_lv <= 12)
                {
                    icon_id++;
                }
                else if (land_lv > 12 && land_lv <= 18)
                {
                    icon_id += 2;
                }
                else if (land_lv > 18 && land_lv <= 19)
                {
                    icon_id += 3;
                }
                else
                {
                    icon_id += 4;
                }
                // D3 pads to three digits: a Republic planet at level 15 gives 6 + 2 = 8 and
                // staricon_008.
                path = string.Format("World/PlanetIcon/staricon_{0:D3}", icon_id);
                break;

            case PlanetType.NPC:
                path = GetNpcPlanetIconPath(land_type, land_lv,state,planet_id);
                break;

            case PlanetType.Pirate:
                path = "World/PlanetIcon/img_699";
                break;

            case PlanetType.Res:
                // Energy and Kryp share staricon_030; any other detail type keeps staricons_01.
                switch (PlanetTypeID.GetResPlanetType_Detail(land_type))
                {
                    case PlanetType.Res_Metal:
                        path = "World/PlanetIcon/staricon_029";
                        break;
                    case PlanetType.Res_Crystal:
                        path = "World/PlanetIcon/staricon_031";
                        break;
                    case PlanetType.Res_Energy:
                        path = "World/PlanetIcon/staricon_030";
                        break;
                    case PlanetType.Res_Kryp:
                        path = "World/PlanetIcon/staricon_030";
                        break;
                }
                break;
            // GREAT_WALL and Rebel, like any unlisted type, keep the staricons_01 set at the top.
            case PlanetType.GREAT_WALL:
                break;
            case PlanetType.Rebel:
                break;
        }
        return AssetBundleLoader.Load<Sprite>(path);
    }



    public static int GetResPlanetType(int _land_type)
    {
        // Maps resource land types to the number GetResPlanetName uses as an item id; 304 and any
        // other type give 0.
        switch (_land_type)
        {
            case 301:
                return 1;
            case 302:
                return 2;
            case 303:
                return 3;
            case 305:
                return 10;
            default:
                return 0;
        }
    }

    public static int GetAreaCenterPlanetId(int areaIndex)
    {
        int pId = 0;
        // Areas run five per row: each column adds 100 and each row 100000, on top of 50, 50000
        // and 1000000. For area 7, column 2 and row 1 give 50 + 200 + 150000 + 1000000 = 1150250.
        pId = (int)(50 + 0 + 100 * (areaIndex % 5) + 1000 * (50 + 100 * System.Math.Floor((double)(areaIndex / 5f))) + 1000 * 1000);
        return pId;
    }

    // 开启防御罩准备
    public static void PreparePlanetShield()
    {
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Protection, null);
    }

    /// <summary>
    /// Reads "id|count" pairs separated by commas into x and y. Each pair overwrites the previous
    /// one, so "11000|2,11001|5" yields (11001, 5); an empty string gives zero.
    /// </summary>
    public static WorldVector2 ItemStrToIdCount(string str)
    {
        WorldVector2 pos = WorldVector2.zero;

        if (str.Length == 0)
            return pos;

        foreach (var ss in str.Split(','))
        {
            var x = ss.Split('|');
            pos.x = int.Parse(x[0]);
            pos.y = int.Parse(x[1]);
        }
        return pos;
    }

    public static string ItemStrToDesc(string str)
    {
        if (str.Length == 0)
            return "";

        string desc = "";

        string iName = "";
        // Builds one " name" or " namexcount" segment per comma entry; "11000|2" gives a space,
        // the item name, 'x' and 2.
        foreach (var ss in str.Split(','))
        {
            var x = ss.Split('|');

            int icount = int.Parse(x[0]);

            // First fields above 10000000 are looked up as ship names, all others as item names.
            if (icount > 10000000)
            {
                iName = Cfg.Ship.GetShipName(icount);
            }
            else
            {
                iName = Cfg.Item.GetItemName(icount);
            }

            if (x.Length > 1)
            {
                desc += ' ' + iName + 'x' + x[1];
            }
            else
            {
                desc += ' ' + iName;
            }
        }
        return desc;
    }

    public static int GetActionCostEng(int _totalSoldier, int _reachTime)
    {
        if (_totalSoldier > 0)
        {
            // Soldiers are divided by 10 with integer division before rounding up. For example,
            // 125 soldiers and reach time 21 give (12 + 105) × 0.25 = 29.25, which rounds up to
            // 30. Zero or fewer soldiers cost 0.
            return Mathf.CeilToInt((Mathf.CeilToInt(_totalSoldier / 10) + _reachTime * 5) * 0.25f);
        }
        return 0;
    }
    /// <summary>
    /// The three tables share one index; the getters clamp the state to 0..3, so -1 uses entry 0
    /// and 7 uses entry 3.
    /// </summary>
    public static string[] _StateMiniButtonPath = { "State/btn_161", "State/btn_169", "State/btn_66", "State/btn_168" };
    private static readonly string[] _StateMiniIconPath = { "State/icon_153", "State/icon_150", "State/icon_151", "State/icon_152" };
    private static readonly string[] _StateIconPath = { "State/icon_67", "State/icon_64", "State/icon_65", "State/icon_66" };

    public static Sprite GetStateIconButton(int state)
    {
        return AssetBundleLoader.Load<Sprite>(_StateMiniButtonPath[Mathf.Max(0, Mathf.Min(3, state))]);
    }


    public static Sprite GetStateIconMini(int state)
    {
        return AssetBundleLoader.Load<Sprite>(_StateMiniIconPath[Mathf.Max(0, Mathf.Min(3, state))]);
    }

    public static string GetStateIconPath(int state)
    {
        return _StateIconPath[Mathf.Max(0, Mathf.Min(3, state))];
    }

    public static string GetStateName(int _ustate)
    {
        // Unlike the icon getters, this does not clamp: out-of-range states return a single space.
        // It needs Init to have filled STATE_NAME.
        if (_ustate >= 0 && _ustate <= 3)
            return STATE_NAME[_ustate];
        return " ";
    }

    public static Dictionary<int, string> STATE_NAME;

    public static WorldUtils Inst
    {
        get
        {
            // Created on first access; Init is a separate call and does not run here.
            if (_inst == null)
            {
                _inst = new WorldUtils();
            }
            return _inst;
        }
    }
    private static WorldUtils _inst;

    public void Init()
    {
        RefreshMapStep(null);

        EventCenter.Instance.Push.AddListener((int id, string data) =>
        {
            switch (id)
            {
                // Push 2035 carries the new map step as text; unlike RefreshMapStep, it broadcasts
                // even when the value is unchanged or 0.
                case 2035:
                    _mapStep = int.Parse(data);
                    EventCenter.Instance.WorldStepChanged.Broadcast(_mapStep);

                    break;
            }
        });

        STATE_NAME = new Dictionary<int, string>()
        {
            {0,Lang.Get("海盗")},
            {1,Lang.Get("帝国")},
            {2,Lang.Get("联邦")},
            {3,Lang.Get("共和国")}
        };
    }

    public string GetResPlanetName(int land_type)
    {
        // GetResPlanetType's result is used as an item id, so a land type outside 301–303 and 305
        // looks up the name for id 0.
        return string.Format(Lang.Get("{0}矿"), Cfg.Item.GetItemName(GetResPlanetType(land_type)));
    }

    public static string getLastTime_desc(int dts)
    {
        // Integer division runs before Floor. For example, 90061 s gives 1 day, 1 hour, 1 minute
        // and 1 second. Zero parts are left out, so 3600 yields only the hour text and 0 yields an
        // empty string.
        float day = Mathf.Floor(dts / 86400);
        float minute = Mathf.Floor(dts / 60) % 60;
        float hour = Mathf.Floor(dts / 3600) % 24;
        float second = dts % 60;

        string tick = "";
        if (day > 0)
        {
            tick += string.Format(Lang.Get("{0}天"), day);
        }
        if (hour > 0)
        {
            tick += string.Format(Lang.Get("{0}小时"), hour);
        }
        if (minute > 0)
        {
            tick += string.Format(Lang.Get("{0}分钟"), minute);
        }
        if (second > 0)
        {
            tick += string.Format(Lang.Get("{0}秒"), second);
        }

        return tick;
    }

    public static string getLastTime(long endTs)
    {
        long tnow = TimeManager.ServerTimestamp;
        // End times in the past clamp to 0. Only minutes and seconds are shown, so hours drop out:
        // 3725 s left shows "02:05".
        long dts = (int)Mathf.Max(0, (endTs - tnow));

        long second = dts % 60;
        long minute = (long)Mathf.Floor(dts / 60) % 60;
        string tick = string.Format("{0:D2}:{1:D2}", minute, second);
        return tick;
    }

    public static float getTimeValueForSlider_smooth(int endTs,int startTs,float startTime,float value0=0)
    {
        // Adds the real seconds elapsed since startTime divided by the server-time span, so the
        // value grows by 1 over one full span. With a span of 100 s, 25 s elapsed and value0 of 0,
        // it returns 0.25.
        return (float)(value0+(Time.time - startTime)/(endTs-startTs));
    }

    public static string getLastTime_HMS(long endTs)
    {
        long tnow = TimeManager.ServerTimestamp;

        endTs = (int)Mathf.Max(0, (endTs - tnow));

        long second = endTs % 60;
        long minute = (long)Mathf.Floor(endTs / 60) % 60;
        // Hours do not wrap at 24: 90061 s left shows "25:01:01".
        long hour = (long)Mathf.Floor(endTs / 3600);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour,
                minute, second);
    }

    public static string CountTime_HMS(int dts)
    {
        int val = Mathf.Max(0, dts);
        long second = val % 60;
        long minute = (long)Mathf.Floor(val / 60) % 60;
        long hour = (long)Mathf.Floor(val / 3600);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour,
                minute, second);
    }

    public static string CountTime(int dts)
    {
        // Below one hour the format is mm:ss; from 3600 s on it is hh:mm:ss with unwrapped hours,
        // so 3599 gives "59:59" and 3600 gives "01:00:00".
        if (dts < 3600)
        {
            long second = dts % 60;
            long minute = (long)Mathf.Floor(dts / 60) % 60;
            return string.Format("{0:D2}:{1:D2}", minute, second);
        }

        long second2 = dts % 60;
        long minute2 = (long)Mathf.Floor(dts / 60) % 60;
        long hour2 = (long)Mathf.Floor(dts / 3600);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour2, minute2, second2);
    }

    public int GetReachTimeFromBase( int targetPid)
    {
        return GetReachTime(targetPid, Uinfo.Instance.Player.Info.castle_id);
    }

    public static int GetReachTime(int pid1,int pid2)
    {
        return GetReachTime(WorldPosition.PlanetId_to_WorldPos(pid1), WorldPosition.PlanetId_to_WorldPos(pid2));
    }

    public static int GetReachTime(WorldVector2 pos1, WorldVector2 pos2)
    {
        // Takes 8 units per step of Manhattan distance, scales by the fleet reach-time buff and
        // rounds up. Offsets of 3 and 4 give 56, and a multiplier of 0.9 gives 50.4, which rounds
        // up to 51.
        float reachTime = 8
            * (int)(System.Math.Abs(pos1.x - pos2.x) + System.Math.Abs(pos1.y - pos2.y));
        var mul = MainContext.Instance.GetModule<BuffInfo>().GetFleetReachTimeBuff();
        reachTime = reachTime * mul;
        return Mathf.CeilToInt(reachTime);
    }

    public void RepairPlanet(int planet_id, int hp, int hp_max, string repairItem, System.Action callback)
    {
        // At full health this stops with a message and makes no server call.
        if (hp >= hp_max)
        {
            Alert.Ok(Lang.Get("该天体不需要修复"));
            return;
        }
        _AlertYesNo alert = Alert.YesNo(string.Format(Lang.Get("是否花费 {0} 修复天体防御？"), ItemStrToDesc(repairItem)));

        alert.SetYesCallback(() =>
        {
            // The reply is an item string: its y value is added to uface and its text is shown.
            // The callback runs before repairItem is passed to AddItem.
            Rpc.SendWithTouchBlocking<string>("repairCity", Json.ToJsonString(planet_id),
                delegate (string data)
                {
                    MessageManager.Show(Lang.Get("获取") + "{0}", ItemStrToDesc(data));

                    WorldVector2 pos = ItemStrToIdCount(data);

                    Uinfo.Instance.Player.Info.uface += (int)pos.y;

                    if (callback != null)
                        callback();
                    Uinfo.Instance.AddItem(repairItem, false, false);
                }
                );

            alert.Close();
        });
    }

    public void PlanetLordRetire(int planet_id, System.Action callback = null)
    {
        _AlertYesNo alert = Alert.YesNo(Lang.Get("报告指挥官，放弃星球领主将无法享受每日免费获取该星球生产物资的特权，您确认要放弃吗？"));
        alert.SetYesCallback(() =>
        {
            alert.Close();
            Rpc.SendWithTouchBlocking("giveupCity", Json.ToJsonString(planet_id),
                delegate (JsonData data)
                {
                    // A first reply element of 1 means success; any other value shows the second
                    // element as a translated message and skips the callback.
                    if ((int)data[0] == 1)
                    {
                        Alert.Ok(Lang.Get("已卸任天体领主"));
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                    }
                }
                );
        });
    }

    public static void GotoLocation(int _planetID,System.Action a = null)
    {
        // The target is set right after the scene switch is requested, and the optional action
        // runs in the same call.
        _GameSceneManager.Instance.SwitchScene("World");

        WorldTrigger.Inst.SetNextTargetPos(_planetID);

        if (a != null)
            a();

    }

}

/// <summary>
/// Reply to moveCastle: the gold charged and the castle's new planet id, both passed on to
/// CallBaseWarpDone.
/// </summary>
class P_MoveCastle
{
    public int cost_gold;
    public int target_castle_id;
}
