/*
 * Loads every game config table from DataBase into the static Data* holders below, either on the
 * calling thread through Init or on a background thread through InitAsync. DoInit opens the
 * database, reads each table as a list or as a dictionary keyed by a column picked by a lambda,
 * hands it to the matching holder's Init, then closes the database. HasInited and _isIniting are
 * the shared state: they stop a second load and keep Clear a no-op until a load has finished. The
 * holders are created when the class is first used, so they exist before any table is loaded into
 * them.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public class Cfg
{
    /// <summary>
    /// Set only by InitAsync before its thread starts and reset in Init's finally, so it marks a
    /// background load in progress; Init itself never reads it.
    /// </summary>
    static bool _isIniting;

    /// <summary>
    /// Becomes true once a load attempt ends, whether DoInit succeeded or threw; callers check it
    /// before reading the holders.
    /// </summary>
    public static bool HasInited { get; private set; }

    public static void Init()
    {
        // A finished attempt is never repeated: every later call returns here.
        if (HasInited)
        {
            return;
        }
        try
        {
            DoInit();
        }
        catch (Exception e)
        {
            // A failing table stops the rest of DoInit; the exception is only reported, not
            // rethrown, so the caller goes on with the holders filled before the failure.
            BuglyAgent.ReportException(e, "load db async error");
        }
        finally
        {
            // Set in finally so a failed load also counts as done; neither Init nor InitAsync will
            // try again afterwards.
            HasInited = true;
            // Clears the flag set by InitAsync so Clear can run; it is already false when Init was
            // called directly.
            _isIniting = false;
        }
    }

    /// <summary>
    /// Starts the load without blocking the caller; poll HasInited to know when the holders are
    /// filled.
    /// </summary>
    public static void InitAsync()
    {
        if (HasInited)
        {
            return;
        }
        // A background load that is still running is not started a second time.
        if (_isIniting)
        {
            return;
        }
        // Set before the thread starts, so an InitAsync call made before the worker finishes
        // returns at the check above.
        _isIniting = true;
        // Opens the connection on the calling thread before the worker starts; DoInit calls
        // DataBase.Connect again on the worker before reading.
        DataBase.Connect();
        // The worker runs Init, which resets _isIniting and sets HasInited in its finally.
        new Thread(Init).Start();
    }

    /// <summary>
    /// Connect comes first and Close last, framing every table read in between.
    /// </summary>
    static void DoInit()
    {
        DataBase.Connect();
        // Dictionary reads use the lambda's column as key: a cfg_lv_state row with lv 5 is stored
        // under key 5. List reads keep the rows without a key.
        State.Init(DataBase.TableAsList<cfg_state_build>(), DataBase.TableAsDictionary<int, cfg_lv_state>(v => v.lv, ""));
        StateReward.Init(DataBase.TableAsList<cfg_state_reward>());
        Role.Init(DataBase.TableAsDictionary<int, cfg_lv_role>(v => v.role_lv, ""));
        Office.Init(DataBase.TableAsDictionary<int, cfg_lv_office>(v => v.office_lv, ""));
        ShipYard.Init(DataBase.TableAsDictionary<int, cfg_lv_yard>(v => v.lv, ""));
        Rebel.Init(DataBase.TableAsDictionary<int, cfg_rebel_dungeon>(v => v.mid, ""));
        // Ship takes nine tables at once: battle ships, ship levels and the four monster tables
        // keyed by ship_id, plus qualities by qua_id, traits by id and fight stats by ship_type.
        Ship.Init(DataBase.TableAsDictionary<int, cfg_battle_ship>(v => v.ship_id, ""),
            DataBase.TableAsList<cfg_lv_ship>(),
            DataBase.TableAsDictionary<int, cfg_dungeon_monst>(v => v.ship_id, ""),
            DataBase.TableAsDictionary<int, cfg_monst>(v => v.ship_id, ""),
            DataBase.TableAsDictionary<int, cfg_special_monst>(v => v.ship_id, ""),
            DataBase.TableAsDictionary<int, cfg_monst_yard>(v => v.ship_id, ""),
            DataBase.TableAsDictionary<int, cfg_ship_qua>(v => v.qua_id, ""),
            DataBase.TableAsDictionary<int, cfg_ship_trait>(v => v.id, ""),
            DataBase.TableAsDictionary<int, cfg_fight>(v => v.ship_type, ""));
        Item.Init(DataBase.TableAsDictionary<int, cfg_item>(v => v.itemid, ""));
        ShopItem.Init(DataBase.TableAsDictionary<int, cfg_item_price>(v => v.itemid, ""));
        Shop.Init(DataBase.TableAsList<cfg_lv_shop>());
        RadarShopLv.Init(DataBase.TableAsList<cfg_lv_radar_shop>());
        Talent.Init(DataBase.TableAsDictionary<int, cfg_talent>(v => v.id, ""));
        Equip.Init(DataBase.TableAsList<cfg_equip>(), DataBase.TableAsList<cfg_equip_slot>());
        Radar.Init(DataBase.TableAsDictionary<int, cfg_radar>(v => v.id, ""));
        RadarAttribute.Init(DataBase.TableAsDictionary<int, cfg_radar_attribute>(v => v.id, ""));
        RadarLvUp.Init(DataBase.TableAsDictionary<int, cfg_radar_upgrade>(v => v.upgrade_lv, ""));
        RadarShop.Init(DataBase.TableAsDictionary<int, cfg_radar_shop>(v => v.id, ""));
        Building.Init(DataBase.TableAsList<cfg_lv_building>(), DataBase.TableAsDictionary<int, cfg_building_unlock>(v => v.building_pos, ""));
        // Both barracks tables are read into locals first and then passed together to
        // RobotFactory.
        Dictionary<int, cfg_lv_barr> barrDict = DataBase.TableAsDictionary<int, cfg_lv_barr>(v => v.barr_lv, "");
        Dictionary<int, cfg_lv_gold_barr> goldBarrDict = DataBase.TableAsDictionary<int, cfg_lv_gold_barr>(v => v.g_lv, "");
        RobotFactory.Init(barrDict, goldBarrDict);
        RobotFactoryUpgrade.Init(DataBase.TableAsList<cfg_lv_barr_upgrade>());
        Warehouse.Init(DataBase.TableAsList<cfg_lv_store>());
        ResBuilding.Init(DataBase.TableAsList<cfg_lv_res>());
        Tech.Init(DataBase.TableAsDictionary<int, cfg_tech>(v => v.tid, ""));
        Mat.Init(DataBase.TableAsDictionary<int, cfg_work_shop>(v => v.team_type, ""));
        VipShop.Init(DataBase.TableAsDictionary<int, cfg_vip_shop>(t => t.id, ""));
        Mail.Init(DataBase.TableAsDictionary<int, cfg_mail>(v => v.id, ""));
        Mission.Init(DataBase.TableAsDictionary<int, cfg_mission>(v => v.tid, ""));
        StateMission.Init(DataBase.TableAsDictionary<int, cfg_state_mission>(v => v.tid, ""));
        Slxf.Init(DataBase.TableAsDictionary<int, cfg_slxf>(v => v.tid, ""));
        ShipPreUnlockMission.Init(DataBase.TableAsList<cfg_ship_preunlock_mission>());
        CastleName.Init(DataBase.TableAsList<cfg_npc_castle_name>());
        IconOpen.Init(DataBase.TableAsDictionary<int, cfg_icon_open>(v => v.id, ""));
        ItemWay.Init(DataBase.TableAsDictionary<int, cfg_item_way>(v => v.itemid, ""));
        ShipShop.Init(DataBase.TableAsDictionary<int, cfg_ship_display>(v => v.id, ""));
        LvFeature.Init(DataBase.TableAsList<cfg_lv_feature>());
        Conversation.Init(DataBase.TableAsDictionary<int, cfg_dialogue>(v => v.id, ""));
        Act.Init(DataBase.TableAsDictionary<int, cfg_act>(v => v.aid, ""));
        XksrShop.Init(DataBase.TableAsDictionary<int, cfg_act_xksr_shop>(v => v.id, ""));
        Activity2003.Init(DataBase.TableAsDictionary<int, cfg_act_2003>(v => v.tid, ""));
        Activity2019.Init(DataBase.TableAsDictionary<int, cfg_act_2019>(v => v.tid, ""));
        MonthPrivilege.Init(DataBase.TableAsDictionary<int, cfg_month_privilege>(v => v.id, ""));
        ShipTechClone.Init(DataBase.TableAsList<cfg_ship_tech_clone>());
        Payment.Init(DataBase.TableAsDictionary<int, cfg_payment>(v => v.id, ""));
        ChiefRights.Init(DataBase.TableAsDictionary<int, cfg_chief_rights>(v => v.id, ""));
        ThroneCmd.Init(DataBase.TableAsDictionary<int, cfg_throne_commander>(v => v.lv, ""));
        ThroneHall.Init(DataBase.TableAsDictionary<int, cfg_thronehall>(v => v.id, ""));
        Lang.Init(DataBase.TableAsDictionary<int, cfg_lang_translate>(v => v.id, ""));
        FarmRes.Init(DataBase.TableAsDictionary<int, cfg_user_map_res>(v => v.resid, ""));
        WorldMissionDetail.Init(DataBase.TableAsDictionary<int, cfg_world_mission_detail>(v => v.tid, ""));
        Help.Init(DataBase.TableAsDictionary<int, cfg_help>(v => v.id, ""));
        DataBase.Close();
    }

    /// <summary>
    /// Drops the castle name cache; CastleName is the only holder cleared, the others keep their
    /// tables.
    /// </summary>
    public static void Clear()
    {
        // Skipped before the first load ends and while a background load runs, so the cache is not
        // cleared mid-load.
        if (!HasInited || _isIniting)
        {
            return;
        }
        CastleName.ClearCache();
    }

    /// <summary>
    /// Each holder is one shared instance; DoInit calls Init on it in place, so a reference taken
    /// before loading is the same object that gets filled.
    /// </summary>
    public static DataEquip Equip = new DataEquip();
    public static DataItem Item = new DataItem();
    public static DataShopItem ShopItem = new DataShopItem();
    public static DataShop Shop = new DataShop();
    public static DataLvRadarShop RadarShopLv = new DataLvRadarShop();
    public static DataTalent Talent = new DataTalent();
    public static DataRebel Rebel = new DataRebel();
    public static DataShip Ship = new DataShip();
    public static DataBuilding Building = new DataBuilding();
    public static DataShipYard ShipYard = new DataShipYard();
    public static DataSoldier Soldier = new DataSoldier();
    public static DataRobotFactory RobotFactory = new DataRobotFactory();
    public static DataRobotUpgrade RobotFactoryUpgrade = new DataRobotUpgrade();
    public static DataWarehouse Warehouse = new DataWarehouse();
    public static DataResBuilding ResBuilding = new DataResBuilding();
    public static DataTech Tech = new DataTech();
    public static DataWorkShop Mat = new DataWorkShop();
    public static DataVipShop VipShop = new DataVipShop();
    public static DataOffice Office = new DataOffice();
    public static DataRole Role = new DataRole();
    public static DataSkill Skill = new DataSkill();
    public static DataMail Mail = new DataMail();
    public static DataMission Mission = new DataMission();
    public static DataStateMission StateMission = new DataStateMission();
    public static DataShipPreUnlockMission ShipPreUnlockMission = new DataShipPreUnlockMission();
    public static DataSlxf Slxf = new DataSlxf();
    public static DataState State = new DataState();
    public static DataStateReward StateReward = new DataStateReward();
    public static DataCastleName CastleName = new DataCastleName();
    public static DataIconOpen IconOpen = new DataIconOpen();
    public static DataItemWay ItemWay = new DataItemWay();
    public static DataConversation Conversation = new DataConversation();
    public static DataMonthPrivilege MonthPrivilege = new DataMonthPrivilege();
    public static DataTechClone ShipTechClone = new DataTechClone();
    public static DataRadar Radar = new DataRadar();
    public static DataRadarAttribute RadarAttribute = new DataRadarAttribute();
    public static DataRadarLvUp RadarLvUp = new DataRadarLvUp();
    public static DataRadarShop RadarShop = new DataRadarShop();
    public static DataAct Act = new DataAct();
    public static DataXksrShop XksrShop = new DataXksrShop();
    public static DataActivity2003 Activity2003 = new DataActivity2003();
    public static DataActivity2019 Activity2019 = new DataActivity2019();
    public static DataShipShop ShipShop = new DataShipShop();
    public static DataLvFeature LvFeature = new DataLvFeature();
    public static DataPayment Payment = new DataPayment();
    public static DataChiefRights ChiefRights = new DataChiefRights();
    public static DataFarmRes FarmRes = new DataFarmRes();
    public static DataWorldMissionDetail WorldMissionDetail = new DataWorldMissionDetail();
    public static DataHelp Help = new DataHelp();
    public static DataLang Lang = new DataLang();
    public static DataThroneCmd ThroneCmd = new DataThroneCmd();
    public static DataThroneHall ThroneHall = new DataThroneHall();
}
