/*
 * Holds one shared set of game data modules, loads them at startup, and keeps some of them ticking
 * each second. Init first fills the properties from MainContext, then starts every module's
 * refresh at once. It reports progress from 5 up to 95 as the refreshes call back, and runs
 * onFinish after the last callback arrives. Update must not run its ticks before the models exist,
 * so it returns early until Produce and BuildingTeam are set. The item helpers change inventory
 * quietly item by item, then raise each needed change event once.
 */
using System;
using UnityEngine;

// 主信息类
public class Uinfo
{
    // 单例
    public static Uinfo Instance
    {
        // Created on first access; after Destroy clears the field, the next access builds a fresh
        // instance whose properties stay empty until Init runs again.
        get { return _instance ?? (_instance = new Uinfo()); }
    }

    #region model

    /// <summary>
    /// These are filled only by InitModels, so they are null between construction and Init.
    /// </summary>
    public PlayerInfo Player { get; set; }
    public BuildingInfo Building { get; set; }
    public ProduceManager Produce { get; internal set; }
    public ShipYardInfo ShipYard { get; private set; }
    public SoldierInfo Soldier { get; private set; }
    public ResInfo Res { get; internal set; }
    public BuildingTeamInfo BuildingTeam { get; internal set; }
    public AutoBuilding AutoBuildingTeam { get; private set; }
    public BagInfo Bag { get; private set; }
    public TalentInfo Talent { get; private set; }
    public TechInfo Tech { get; private set; }
    public VipShopInfo VipShop { get; private set; }
    public RadarShopInfo RadarShop { get; private set; }
    public MailInfo Mail { get; private set; }
    public MissionInfo Mission { get; private set; }
    public StateMissionInfo StateMission { get; private set; }
    public CountryRankInfo CountryRank { get; private set; }
    public MapSearchInfo MapSearch { get; private set; }
    public DailyActionInfo DailyAction { get; set; }
    public ShipShopInfo ShipShop { get; set; }
    public BaseRebuildInfo BaseRebuild { get; set; }
    public MonthCardInfo MonthCard { get; set; }
    public StateInfo State { get; set; }
    public StateStoreInfo StateStore { get; set; }
    public FarmResControl FarmRes { get; set; }
    public StageInfo Stage { get; private set; }
    public PromptInfo Prompt { get; set; }
    public ElectionInfo Election { get; set; }
    public DailyRewardInfo DailyReward { get; set; }
    public OfficeInfo Office { get; set; }
    public SlxfInfo Slxf { get; set; }
    public BlackListInfo BlackList { get; set; }
    public ChatInfo Chat { get; set; }
    public RadarInfo Radar { get; set; }
    public TempInfo Temp { get; set; }
    public StarMeetingInfo StarMeeting { get; set; }

    #endregion

    /// <summary>
    /// Wraps a refresh method that takes a completion callback, so InitInfo can treat every
    /// module's loader the same way.
    /// </summary>
    internal class UinfoElement
    {
        public readonly Action<System.Action> Func;

        public UinfoElement(Action<Action> func)
        {
            Func = func;
        }
    }
    /// <summary>
    /// Drives Update's once-per-second tick; DeltaTime is passed on as the elapsed time for that
    /// tick.
    /// </summary>
    private readonly JDTimer _timer = new JDTimer(0);

    public Uinfo()
    {
    }

    //初使化的顺序,依赖关系
    private void InitModels()
    {
        //1获取模块的方式  if(no create) module= context.createModule
        var context = MainContext.Instance;
        // The order here follows the dependencies noted in the comments. Most modules are fetched
        // with GetModule, but four are made with CreateModule instead: AutoBuilding, BagInfo,
        // BaseRebuildInfo and ActivityManager.
        DailyAction = context.GetModule<DailyActionInfo>();
        Mail = context.GetModule<MailInfo>();
        VipShop = context.GetModule<VipShopInfo>();
        RadarShop = context.GetModule<RadarShopInfo>();

        Player = context.GetModule<PlayerInfo>();
        Building = context.GetModule<BuildingInfo>();
        Produce = context.GetModule<ProduceManager>();
        ShipYard = context.GetModule<ShipYardInfo>();
        Soldier = context.GetModule<SoldierInfo>();
        Res = context.GetModule<ResInfo>();
        BuildingTeam = context.GetModule<BuildingTeamInfo>();

        AutoBuildingTeam = context.CreateModule<AutoBuilding>();
        Bag = context.CreateModule<BagInfo>();
        
        Talent = context.GetModule<TalentInfo>();
        Tech = context.GetModule<TechInfo>();

        Mission = context.GetModule<MissionInfo>();
        StateMission = context.GetModule<StateMissionInfo>();
        State = context.GetModule<StateInfo>();
        StateStore = context.GetModule<StateStoreInfo>();
        FarmRes = context.GetModule<FarmResControl>();
        BaseRebuild = context.CreateModule<BaseRebuildInfo>();
        ShipShop = context.GetModule<ShipShopInfo>();
        MonthCard = context.GetModule<MonthCardInfo>();
        CountryRank = context.GetModule<CountryRankInfo>();
        MapSearch = context.GetModule<MapSearchInfo>();
        Stage = context.GetModule<StageInfo>();
        Temp = context.GetModule<TempInfo>();
		Prompt = context.GetModule<PromptInfo> ();
		Election = context.GetModule<ElectionInfo> ();
		DailyReward = context.GetModule<DailyRewardInfo> ();
		Office = context.GetModule<OfficeInfo> ();
        Slxf = context.GetModule<SlxfInfo>();
		StarMeeting = context.GetModule<StarMeetingInfo> ();
        BlackList = context.GetModule<BlackListInfo>();
        Radar = context.GetModule<RadarInfo>();
        Chat = context.GetModule<ChatInfo>();
        // The result is not stored; InitInfo later reaches it through ActivityManager.Instance.
        context.CreateModule<ActivityManager>(); //活动多    需放后面
    }

    //初始化信息
    public void Init(Action<int> onProgress, Action onFinish)
    {
        // The same key 10 is passed to TimeEnd when loading finishes, and that measured time goes
        // to the loading profiler.
        JDDebug.TimeStart(10);
        // Must come before InitInfo, because InitInfo builds its delegates from these properties
        // and needs them already set.
        InitModels();
        // The first 5 percent covers module setup; InitInfo's callbacks fill the range up to 95.
        onProgress(5);
        InitInfo(onProgress, onFinish);
    }


    //初使信息数据
    private void InitInfo(Action<int> onProgress, Action onFinish)
    {

        // Array order is only the order in which the refreshes start. The loop does not wait for
        // one to finish before starting the next, so each may complete at once or later, in any
        // order.
        UinfoElement[] infoList = {
                new UinfoElement(TimeManager.Instance.Refresh),
                new UinfoElement(Player.Refresh),
                new UinfoElement(Res.Refresh),
                new UinfoElement(Res.RefreshTax),
                new UinfoElement(BuildingTeam.Refresh),                
                new UinfoElement(Mission.Refresh),    //后面更新
                new UinfoElement(StateMission.Refresh),    //后面更新
                new UinfoElement(CountryRank.GetStateRankOnLoad),//依赖orgininfo
				new UinfoElement(Produce.Soldier1.Refresh),//排兵队列3  依赖building?不清楚
				new UinfoElement(Produce.Soldier2.Refresh),//定时更新协议的协程
				new UinfoElement(Produce.Soldier3.Refresh),
                new UinfoElement(Produce.Tech.Refresh), //先基地组后工作组  ， ，依赖talent
                new UinfoElement(Produce.Mat.Refresh), 

                new UinfoElement(Building.Refresh), //依赖网络获取building协议,駐军
                new UinfoElement(Bag.Refresh),

                new UinfoElement(ShipYard.Refresh),//依赖基地等级(已更新)，(科创方舟)
                new UinfoElement(ShipYard.RefreshAllShipEquip),
				new UinfoElement(Radar.Refresh),
				new UinfoElement(RadarShop.Refresh),
				new UinfoElement(Soldier.Refresh),
				new UinfoElement(Talent.RefreshInfo),// 后设置否则被洗掉，,依赖基地等级和功能, 
				new UinfoElement(Tech.Refresh), // tech是按顺序依赖组的,需要调用一次

				new UinfoElement(Mail.Refresh),
				new UinfoElement(DailyAction.Refresh),
				new UinfoElement(State.Refresh),//停战时间(刷新到国家列表后刷新)? 
				new UinfoElement(StateStore.Refresh),// 依赖+state
                new UinfoElement(FarmRes.Init),
				new UinfoElement(ShipShop.Refresh),
                new UinfoElement(MapSearch.GetCollectionInfo_sim),// 不可能会没有吧，需要排
                new UinfoElement(Stage.Refresh),
                new UinfoElement(BaseRebuild.Refresh),
				new UinfoElement(MonthCard.Refresh),
				new UinfoElement(MainContext.Instance.GetModule<ServerBuffInfo>().Refresh),
				new UinfoElement(VipShop.Refresh),
				new UinfoElement(ActivityManager.Instance.Refresh),

				new UinfoElement(_GameSetting_Push.InitDefault),
				new UinfoElement(DailyReward.Refresh),
				new UinfoElement(Slxf.Refresh),
				new UinfoElement(BlackList.Refresh),
				new UinfoElement(StarMeeting.Refresh)
            };
        int len = infoList.Length;
        // Shared by every callback, this counts completions, not array positions, so progress
        // grows with whichever refresh finishes next.
        int j = 0;
        for (int i = 0; i < len; i++)
        {
            UinfoElement ui = infoList[i];
            ui.Func(()=>
            {
                // Integer math: with the 40 entries here, the first callback reports 95*1/40 = 2
                // and the last reports 95*40/40 = 95.
                onProgress(95 * (j + 1) / len);
                // This is checked before j++, so it holds on the 40th callback. If any refresh
                // never calls back, onFinish is never reached; if one calls back twice, finish
                // comes early.
                if (j == infoList.Length - 1)
                {
                    _LoadingProfiler.SetTimeUinfo(JDDebug.TimeEnd(10));
                    onFinish();
                }
                j++;
            });
        }
    }
    

    internal void Update()
    {
        if (_timer.PerSecond())
        {
            // Guards ticks that arrive before InitModels has set these modules.
            if (this.Produce == null || this.BuildingTeam == null)
                return;
            int delta = _timer.DeltaTime;

            Produce.UpdatePerSceond(delta);
            BuildingTeam.UpdatePerSceond(delta);
        }
    }

    private static Uinfo _instance;
    
    public static void Destroy()
    {
        _instance = null;
    }



    public void AddAndReduceItem(string add_items, string reduce_items, bool blockShowShip = false)
    {
        // Reductions are applied first by negating their counts, then additions, all without
        // events; one broadcast follows over both lists.
        P_Item[] reduceItems = reduce_items.ParseItem();
        for (int i = 0; i < reduceItems.Length; i++)
        {
            P_Item item = reduceItems[i];
            AddItemWithoutBroadCast(item.id, item.count * -1, blockShowShip);
        }
        P_Item[] addItems = add_items.ParseItem();
        for (int i = 0; i < addItems.Length; i++)
        {
            P_Item item = addItems[i];
            AddItemWithoutBroadCast(item.id, item.count, blockShowShip);
        }
        // Holds the reduced items followed by the added items, so BroadcastItemEvent sees every
        // touched id. It only needs the ids, not the signs.
        P_Item[] bidirectionalItems = new P_Item[reduceItems.Length + addItems.Length];
        int j = 0;
        for (int i = 0; i < reduceItems.Length; i++)
        {
            bidirectionalItems[j] = reduceItems[i];
            j++;
        }
        for (int i = 0; i < addItems.Length; i++)
        {
            bidirectionalItems[j] = addItems[i];
            j++;
        }
        BroadcastItemEvent(bidirectionalItems);
    }
    public void AddItem(string items, bool increase = true, bool blockShowShip = false)
    {
        P_Item[] bag_item = items.ParseItem();
        // When increase is false, every parsed count is negated; for example "5 of id X" removes
        // 5.
        int _t = increase ? 1 : -1;
        for (int i = 0; i < bag_item.Length; i++)
        {
            P_Item item = bag_item[i];
            AddItemWithoutBroadCast(item.id, item.count * _t, blockShowShip);
        }

        // The parsed array is passed with its counts as written, since the broadcast only looks at
        // ids.
        BroadcastItemEvent(bag_item);
    }

    // 添加一个物品
    public void AddItem(int id, int count, bool blockShowShip = false)
    {
        // For a ship with blockShowShip set, exactly one ItemShip is added and the count argument
        // is ignored.
        if (blockShowShip && GLobal.IsShip(id))
        {
            (new ItemShip(id, 1)).AddSelfBlockShowShip();
            return;
        }
        // Unlike AddItemWithoutBroadCast, this uses AddSelf, the variant without the no-broadcast
        // suffix.
        ItemHelper.CreateItem(id, count).AddSelf();
    }


    private void BroadcastItemEvent(P_Item[] items)
    {
        // Each flag makes one event fire at most once, however many matching items there are.
        bool broadcastItem = false;
        bool broadcastRes = false;
        bool broadcastJL = false;
        bool broadcastRpc = false;
        for (int j = 0; j < items.Length; j++)
        {
            int id = items[j].id;
            // The else-if chain puts each id in the first category it matches. An id that is
            // bag-based is never checked as a resource or against 13 or 10.
            if (DataItem.IsBasedOnBag(id))
            {
                broadcastItem = true;
            }
            else if (DataItem.IsRes(id))
            {
                broadcastRes = true;
            }
            else if (id == 13)
            {
                broadcastJL = true;
            }
            else if (id == 10)
            {
                broadcastRpc = true;
            }
        }
        if (broadcastItem)
        {
            EventCenter.Instance.UpdatePlayerItem.Broadcast();
        }
        if (broadcastRes)
        {
            // Resource listeners get the current Res.Info, so this relies on Res having been set
            // by InitModels.
            EventCenter.Instance.UpdateResInfo.Broadcast(this.Res.Info);
        }
        if (broadcastJL)
        {
            EventCenter.Instance.UpdatePlayerTili.Broadcast();
        }
        if (broadcastRpc)
        {
            EventCenter.Instance.UpdateGold.Broadcast();
        }
    }

    /// <summary>
    /// Used by the batch methods so that events are raised once after all changes, not once per
    /// item.
    /// </summary>
    private void AddItemWithoutBroadCast(int id, int count, bool blockShowShip = false)
    {
        // Like AddItem(int, ...), a ship here adds one ItemShip and skips the count.
        if (blockShowShip && GLobal.IsShip(id))
        {
            (new ItemShip(id, 1)).AddSelfBlockShowShip();
            return;
        }

        ItemHelper.CreateItem(id, count).AddSelfWithoutBroadCast();
    }
}
