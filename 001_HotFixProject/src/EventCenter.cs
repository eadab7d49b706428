/*
 * Provides one shared hub of game notifications: each readonly field is an event object that UI
 * and game code subscribe to and raise. Two helper types sit beside it: Status<T>, which holds a
 * value and tells listeners only when it really changes, and BufferedEvent, which merges any
 * number of broadcasts into a single delivery per update. Instance builds the hub on first access
 * and at once wires internal listeners that keep EnteringBattle in step with TryEnterBattle,
 * CancelEnterBattle and SceneSwitch. A host must call CoroutineUpdate regularly, or
 * UpdatePlayerItem never reaches its listeners.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Every event is an instance field, so all subscriptions belong to the current instance; once a
/// new instance is built, listeners added to the old one no longer receive anything raised through
/// Instance.
/// </summary>
public class EventCenter
{
    /// <summary>
    /// Stays null until the first read of Instance, and again after Destroy; it is the only
    /// reference the hub keeps to itself.
    /// </summary>
    private static EventCenter _instance;
    public static EventCenter Instance
    {
        get
        {
            // Any later read returns the same object, so every caller shares one set of event
            // fields until Destroy clears it.
            if (_instance != null)
            {
                return _instance;
            }

            // Field initializers run inside this constructor call, so TryEnterBattle,
            // CancelEnterBattle, SceneSwitch and EnteringBattle already exist when InitListener
            // subscribes to them on the next line.
            _instance = new EventCenter();
            // The wiring is done before the instance is returned, so the battle-state listeners
            // are in place before any outside code can raise these events.
            _instance.InitListener();
            return _instance;
        }
    }

    #region Listener

    /// <summary>
    /// Subscribes only the hub's own bookkeeping listeners; it runs once per constructed instance,
    /// so building a second instance after Destroy wires that instance afresh.
    /// </summary>
    private void InitListener()
    {
        // Status.Set does nothing when the value is unchanged, so raising TryEnterBattle twice in
        // a row notifies EnteringBattle listeners only once, with (false, true).
        TryEnterBattle.AddListener(() => { EnteringBattle.Set(true); });
        CancelEnterBattle.AddListener(() => { EnteringBattle.Set(false); });

        // The flag is cleared only when leaving the "Battle" scene for a different one: ("Battle",
        // "Main") sets it to false, while ("Battle", "Battle") or ("Main", "Battle") leaves it as
        // it is. The comparison is on exact strings.
        SceneSwitch.AddListener((from, to) =>
        {
            if (from == "Battle" && to != "Battle")
            {
                EnteringBattle.Set(false);
            }
        });
    }

    #endregion

    /// <summary>
    /// In the shown code this is the only place the buffered UpdatePlayerItem is flushed. Any
    /// number of UpdatePlayerItem.Broadcast calls made between two CoroutineUpdate calls reach
    /// listeners once, here.
    /// </summary>
    public void CoroutineUpdate()
    {
        UpdatePlayerItem.Update();
    }

    /// <summary>
    /// Only drops the static reference; nothing is unsubscribed. The next read of Instance
    /// constructs a new hub with new event objects and a fresh EnteringBattle set to false.
    /// </summary>
    public static void Destroy()
    {
        _instance = null;
    }


    //测试
    public readonly JDEvent<string> Test = new JDEvent<string>("");//消息内容

    #region UI

    //加载界面
    public readonly JDEvent LoadingFinish = new JDEvent("资源加载完成");

    //提示信息
    public readonly JDEvent<int, string> Push = new JDEvent<int, string>("提示信息");//提示信息类型，提示信息内容

    #region 母星

    /// <summary>
    /// 更新资源
    /// </summary>
    public readonly JDEvent<P_ResInfo> UpdateResInfo = new JDEvent<P_ResInfo>("更新资源信息");

    /// <summary>
    /// 更新税收
    /// </summary>
    public readonly JDEvent UpdateTaxInfo = new JDEvent("更新税收信息");

    /// <summary>
    /// 更新玩家金币
    /// </summary>
    public readonly JDEvent UpdateGold = new JDEvent("更新玩家金币信息");

    /// <summary>
    /// 更新玩家经验
    /// </summary>
    public readonly JDEvent<int> UpdatePlayerExp = new JDEvent<int>("更新玩家经验"); //等级

    /// <summary>
    /// 玩家升级
    /// </summary>
    public readonly JDEvent PlayerLvUp = new JDEvent("玩家升级");

    /// <summary>
    /// 更改玩家名字
    /// </summary>
    public readonly JDEvent UpdatePlayerName = new JDEvent("玩家名称改变");

    /// <summary>
    /// 更改玩家头像 控件
    /// </summary>
    public readonly JDEvent UpdatePlayerPhoto = new JDEvent("玩家头像改变");

    /// <summary>
    /// 更新体力
    /// </summary>
    public readonly JDEvent UpdatePlayerTili = new JDEvent("玩家体力改变");

    /// <summary>
    /// 更新学识
    /// </summary>
    public readonly JDEvent UpdatePlayerHonor = new JDEvent("玩家声望改变");

    /// <summary>
    /// 更新军力（战力）
    /// </summary>
    public readonly JDEvent UpdatePlayerPower = new JDEvent("玩家战力改变");

    /// <summary>
    /// 更新铸席数
    /// </summary>
    public readonly JDEvent UpdateSoldierNum = new JDEvent("玩家铸席改变");



    /// <summary>
    /// 更新玩家道具信息
    /// </summary>
    public readonly BufferedEvent UpdatePlayerItem = new BufferedEvent();

    /// <summary>
    /// 玩家官衔变化
    /// </summary>
    public readonly JDEvent UpdatePlayerOffice = new JDEvent("玩家官职改变");

    //母星 外殖民星系

    /// <summary>
    /// 建筑建造开始
    /// </summary>
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingStart = new JDEvent<P_BuildingTeamInfo>("建造开始"); //buildType

    /// <summary>
    /// 建筑建造时间连续
    /// </summary>
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingTimeUpdate = new JDEvent<P_BuildingTeamInfo>("持续建造中"); //buildType

    /// <summary>
    /// 建筑建造完成
    /// </summary>
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingFinish = new JDEvent<P_BuildingTeamInfo>("建造完成"); //buildType

    /// <summary>
    /// 建筑队伍刷新
    /// </summary>
    public readonly JDEvent BuildingTeamUpdate = new JDEvent("刷新建造队伍");

    /// <summary>
    /// 开启自动建造
    /// </summary>
    public readonly JDEvent UpdateAutoBuilding = new JDEvent("开启自动建造改变");

    /// <summary>
    /// 购买开启建造队伍
    /// </summary>
    public readonly JDEvent BuyUseConstructTeam = new JDEvent("购买开启建造队伍");

    /// <summary>
    /// 建筑队伍改变状态
    /// </summary>
    public readonly JDEvent<P_BuildingTeamInfo> ChangeFreeState = new JDEvent<P_BuildingTeamInfo>("队伍改变状态");

    /// <summary>
    /// 建筑升级刷新
    /// </summary>
    public readonly JDEvent<bool> UpdateBuildingDetailName = new JDEvent<bool>("建筑详情界面名称改变");

    /// <summary>
    /// 建筑解锁
    /// </summary>
    public readonly JDEvent<int> OnBuildingActive = new JDEvent<int>("建筑解锁"); //buildType

    #endregion

    #region 世界界面

    //母星
    /// <summary>
    /// 节点星球 移动
    /// </summary>
    public readonly JDEvent WorldCameraMove = new JDEvent("世界镜头移动");

    /// <summary>
    /// 自动获取掉落失败
    /// </summary>
    public readonly JDEvent<int> GetWildDropInfoFailire = new JDEvent<int>("自动获取掉落失败"); //type

    /// <summary>
    /// 母星世界地图交互
    /// </summary>
    public readonly JDEvent<int> WorldUpdatePosition = new JDEvent<int>("交互id"); //pointID

    /// <summary>
    /// 传送到粉签所在NODE
    /// </summary>
    public readonly JDEvent BaseWarp_CenterArea = new JDEvent("传送到粉签所在NODE");

    /// <summary>
    /// 点击抢掠
    /// </summary>
    public readonly JDEvent<int, int> WorldUpdatePosition_farmRes = new JDEvent<int, int>("资源抢掠"); //pointID, ID

    /// <summary>
    /// 迁移母星
    /// </summary>
    public readonly JDEvent<int, P_MovePlanet> MovePlanet = new JDEvent<int, P_MovePlanet>("迁移母星");

    //殖民地星系
    /// <summary>
    /// 殖民地星系 进入页签
    /// </summary>
    public readonly JDEvent<int> EntryGalaxyArea = new JDEvent<int>("殖民地进入页签");

    /// <summary>
    /// 改变星系时间轴状态
    /// </summary>
    public readonly JDEvent<int> WorldStepChanged = new JDEvent<int>("殖民地时间轴状态改变");

    /// <summary>
    /// 被偷窃打回母星
    /// </summary>
    public readonly JDEvent BaseMoveByAtk = new JDEvent("被偷窃打回母星");

    /// <summary>
    /// 玩家星球驻军战斗结束
    /// </summary>
    public readonly JDEvent PlanetWarFinish = new JDEvent("玩家星球驻军战斗结束");

    /// <summary>
    /// 点击掉落道具
    /// </summary>
    public readonly JDEvent DropsItem = new JDEvent("掉落碎片滑动掉落");

    #endregion

    #region 主建造界面 科技 生产 建造 升级 队列初始化(如果队列数目发生变化时再制定)

    /// <summary>
    /// 生产开始
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceStart =
        new JDEvent<ProduceType, P_ProduceItem>("生产开始");

    /// <summary>
    /// 持续生产
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceTimeUpdate =
        new JDEvent<ProduceType, P_ProduceItem>("持续生产中");

    /// <summary>
    /// 生产完成
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceFinish =
        new JDEvent<ProduceType, P_ProduceItem>("生产完成");

    /// <summary>
    /// 生产取消
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceCancel =
        new JDEvent<ProduceType, P_ProduceItem>("生产取消");

    /// <summary>
    /// 领取生产物品
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> Harvest = new JDEvent<ProduceType, P_ProduceItem>("领取");

    //抽卡
    /// <summary>
    /// 获得新buff,更改主界面图标
    /// </summary>
    public readonly JDEvent GetNewBuff = new JDEvent("获得新buff");

    #endregion

    #region 在场景间的切换调用的事件

    /// <summary>
    /// 场景切换 从枚举parm1(from) 到 parm2(to)
    /// </summary>
    public readonly JDEvent<string, string> SceneSwitch = new JDEvent<string, string>("SceneSwitch");

    #endregion

    #endregion

    #region Ship

    /// <summary>
    /// 舰队攻击力改变
    /// </summary>
    public readonly JDEvent ChangeFleetAtk = new JDEvent("舰队攻击力改变");

    /// <summary>
    /// 舰队防御力改变
    /// </summary>
    public readonly JDEvent ChangeFleetDef = new JDEvent("舰队防御力改变");

    /// <summary>
    /// 当星图界面需要使用舰船信息时，不需要用上面2个，关联这个就行
    /// </summary>
    public readonly JDEvent UpdateFleetInfo = new JDEvent("更新FleetInfo");



    /// <summary>
    /// 作战舰船属性发生变化
    /// </summary>
    public readonly JDEvent ShipAttributeChanged = new JDEvent("作战舰属性变化");

    /// <summary>
    /// 作战舰船等级发生变化
    /// </summary>
    public readonly JDEvent ShipLvChanged = new JDEvent("作战舰等级变化");

    /// <summary>
    /// 装备产生
    /// </summary>
    public readonly JDEvent<int> ShipNewEquip = new JDEvent<int>("装备产生");

    /// <summary>
    /// 装备等级强化
    /// </summary>
    public readonly JDEvent ShipStarLvChanged = new JDEvent("装备等级变化");

    /// <summary>
    /// 作战舰品阶升级
    /// </summary>
    public readonly JDEvent ShipQuaChanged = new JDEvent("作战舰品阶变化");

    /// <summary>
    /// 升级武器,防具品阶变化
    /// </summary>
    public readonly JDEvent<int> ShipEquipUpgrade = new JDEvent<int>("装备品阶变化"); //EquipType

    /// <summary>
    /// 道具解锁船体
    /// </summary>
    public readonly JDEvent UnlockShipByItem = new JDEvent("道具解锁船体");

    /// <summary>
    /// 作战舰经验改变
    /// </summary>
    public readonly JDEvent ShipExpChanged = new JDEvent("经验发生改变");
    public readonly JDEvent<int> ShipExpUIChanged = new JDEvent<int>("经验改变界面显示");

    /// <summary>
    /// 作战舰强化
    /// </summary>
    public readonly JDEvent ShipStrenthed = new JDEvent("作战舰强化");

    //舰船列表 监听
    /// <summary>
    /// 舰船列表添加新船
    /// </summary>
    public readonly JDEvent<int> AddNewShip =
        new JDEvent<int>("舰船列表添加新船");

    public readonly JDEvent ShipMonstRefresh = new JDEvent("刷新舰船刷怪界面");
    public readonly JDEvent SdShipChange = new JDEvent("支援舰更改");
    public readonly JDEvent ChangeShipRadar = new JDEvent("切换雷达");
    public readonly JDEvent ChooseRadarFinish = new JDEvent("选择雷达结束");

    //雷达升级
    public readonly JDEvent RadarUpgrade = new JDEvent("雷达升级");

    /// <summary>
    /// 雷达数目值改变
    /// </summary>
    public readonly JDEvent RadarNumChange = new JDEvent("雷达数值改变");

    #endregion

    #region Main 第三方弹窗和建筑弹窗

    
    public readonly JDEvent FleetBackBase = new JDEvent("自动战斗舰队返回母星");

    /// <summary>
    /// 更改当前弹出的弹窗
    /// </summary>
    public readonly JDEvent<Dialog> DialogShow = new JDEvent<Dialog>("通用弹窗加载完成");//战斗，邮箱，信息，每日任务

    public readonly JDEvent<Dialog> DialogClose = new JDEvent<Dialog>("通用弹窗关闭");

    public readonly JDEvent<BuildingDialog> MainBuildingDialogShow = new JDEvent<BuildingDialog>("建筑弹窗打开");//其他建筑

    #endregion

    #region 通信
    
    //帮派聊天
    public readonly JDEvent<P_Chat> Chat = new JDEvent<P_Chat>("接受聊天服务器返回");

    #endregion

    #region 邮箱

    /// <summary>
    /// 邮箱红点刷新
    /// </summary>
    public readonly JDEvent<int> NewMailRead = new JDEvent<int>("刷新邮箱红点"); //type


    /// <summary>
    /// 邮箱领取奖励
    /// </summary>
    public readonly JDEvent<int> MailPrizeGain = new JDEvent<int>("邮箱领取奖励"); //mailID


    /// <summary>
    /// 添加新邮件
    /// </summary>
    public readonly JDEvent<P_Mail> NewMail = new JDEvent<P_Mail>("添加新邮件");

    /// <summary>
    /// 邮件自然过期
    /// </summary>
    public readonly JDEvent<int> MailDelete = new JDEvent<int>("邮件自然过期"); //mailId


    /// <summary>
    /// 邮箱中删除当前的邮件
    /// </summary>
    public readonly JDEvent DeleteCurrentMail = new JDEvent("删除当前邮件");



    #endregion

    #region 任务

    //任务
    /// <summary>
    /// 任务中心 刷新
    /// </summary>
    public readonly JDEvent<P_MissionList> MissionRefresh = new JDEvent<P_MissionList>("任务刷新");

    /// <summary>
    /// 任务中心 领取奖励
    /// </summary>
    public readonly JDEvent<int> MissionGotReward = new JDEvent<int>("任务完成"); //id

    /// <summary>
    /// 任务中心 刷新状态栏 （完成？未完成？）
    /// </summary>
    public readonly JDEvent RefreshStateMissionState = new JDEvent("刷新任务状态状态");

    /// <summary>
    /// 更新关卡任务的轩辕阵
    /// </summary>
    public readonly JDEvent SlxfRefresh = new JDEvent("更新任务关卡的轩辕阵");

    //公会
    public readonly JDEvent RefreshStateReward = new JDEvent("全屏打开时关闭可领取状态");

    /// <summary>
    /// 办公室红点
    /// </summary>
    public readonly JDEvent OfficeCanLvUp = new JDEvent("办公室红点");

    #endregion

    #region 进入战斗与退出战斗

    /// <summary>
    /// 退出游戏
    /// </summary>
    public readonly JDEvent Logout = new JDEvent("退出游戏");//退出游戏

    /// <summary>
    /// 尝试进入战斗
    /// </summary>
    public readonly JDEvent TryEnterBattle = new JDEvent("尝试进入战斗");

    /// <summary>
    /// 取消进入战斗
    /// </summary>
    public readonly JDEvent CancelEnterBattle = new JDEvent("取消进入战斗");

    /// <summary>
    /// 战斗情况
    /// </summary>
    public Status<bool> EnteringBattle = new Status<bool>(false);


    #endregion

    #region 大厅

    public readonly JDEvent UpdateStateBuild = new JDEvent("更新建筑状态");

    #endregion

    #region 选举

    public readonly JDEvent ElectionUpdate = new JDEvent("选举更新");

    #endregion

    #region 商店

    /// <summary>
    /// ShipShop舰船币更新
    /// </summary>
    public readonly JDEvent<int> ShopShipCoinUpdate = new JDEvent<int>("更新舰船币");

    /// <summary>
    /// ShipShop稀有商品
    /// </summary>
    public readonly JDEvent<int, bool> ShopRare = new JDEvent<int, bool>("稀有商品显示状态");

    public readonly JDEvent UpdateVipShop = new JDEvent("VIP价格更新");

    public readonly JDEvent BuyRadar = new JDEvent("买雷达");

    /// <summary>
    /// 名帖购买
    /// </summary>
    public readonly JDEvent UpdateLeftTimes = new JDEvent("名帖次数更新");

    #endregion

    #region 通用活动

    /// <summary>
    /// 活动红点提示
    /// </summary>
    public readonly JDEvent<int, bool> RemindActivity = new JDEvent<int, bool>("活动提示");

    /// <summary>
    /// Has no payload, while UpdateActivityUI on the next line carries an int, so listeners that
    /// need to know which activity changed must use that one.
    /// </summary>
    public readonly JDEvent UpdateAllActivity = new JDEvent("所有活动数据更新");
    public readonly JDEvent<int> UpdateActivityUI = new JDEvent<int>("某活动信息更新");

    #endregion

    #region 太空折扣

    /// <summary>
    /// 产品库存更新
    /// </summary>
    public readonly JDEvent SpaceSaleUpdate = new JDEvent("产品库存刷新等");

    public readonly JDEvent<int> SpaceSaleItemUpdate = new JDEvent<int>("某商品库存更新");

    #endregion

    #region 舰船商店

    /// <summary>
    /// 舰船商店刷新事件
    /// </summary>
    public readonly JDEvent ShipShopUpdate = new JDEvent("舰船商店刷新");

    #endregion

    #region 科技

    public readonly JDEvent TechUpdate = new JDEvent("科技数据更新");



    #endregion

    #region 反叛军事件

    public readonly JDEvent<P_Battle> RebelBattleEnd = new JDEvent<P_Battle>("反叛军进入战斗结束");
    public readonly JDEvent<P_Battle> RebelBattleGetRewards = new JDEvent<P_Battle>("反叛军进入战斗领奖");

    

    #endregion

    #region 轩辕阵

    public readonly JDEvent RefreshShipSection = new JDEvent("刷新舰船配置界面");

    #endregion
    #region 剑宇星盾

    public readonly JDEvent TechCloneUpdate = new JDEvent("复制宇星盾蓝图");

    #endregion
    #region 防守编队

    /// <summary>
    /// Both defend-formation events have no payload, so listeners must read whatever formation data
    /// they need from elsewhere when notified.
    /// </summary>
    public readonly JDEvent CopyDefendShips = new JDEvent("拷贝战斗编队到防守编队");
    public readonly JDEvent RefreshDefendShips = new JDEvent("刷新防守编队");

    #endregion

    #region 加速事件
    //1.道具加速 2.方碑商店加速 3.VIP5加速免费 4.VIP6免费加速10分钟 5.每日免费次数
    public readonly JDEvent<int> ProduceOtherSpeedUp = new JDEvent<int>("加速生产其他");
    public readonly JDEvent<int> BuildOtherSpeedUp = new JDEvent<int>("加速建造其他");
    public readonly JDEvent<int> BuildTechSpeedUp = new JDEvent<int>("加速科技研究其他");
    #endregion
    #region 商店物品相关

    /// <summary>
    /// 步骤1,开始播动画，显示遮罩，屏蔽点击
    /// </summary>
    public readonly JDEvent OpenGoodItemEvent = new JDEvent("开始播动画，显示遮罩，屏蔽点击");

    /// <summary>
    /// 步骤2关闭特效
    /// </summary>
    public readonly JDEvent CloseGoodItemEffect = new JDEvent("关闭粒子特效");

    /// <summary>
    /// 购买商品icon
    /// </summary>
    public readonly JDEvent BuyShopItem = new JDEvent("购买商品");
    #endregion

    #region 翻译相关
    /// <summary>
    /// TranslateMsgId and TranslateMsgIdFinish both carry the message id as their int payload, so a
    /// listener can match a finish notification to the id it asked about.
    /// </summary>
    public readonly JDEvent<int> TranslateMsgId = new JDEvent<int>("翻译运行msgID"); //msgId
    public readonly JDEvent<int> TranslateMsgIdFinish = new JDEvent<int>("翻译运行msgID完成"); //msgId
    public readonly JDEvent TransFinish = new JDEvent("翻译语言全部加载完成");    
    #endregion

    #region 公会矿跃迁

    public readonly JDEvent MeetingMissionFresh = new JDEvent("公会矿任务数据更新");
    public readonly JDEvent<int> MineShipRefresh = new JDEvent<int>("公会矿数据更新");////index(-1全局，范围舰位下标)
    /// <summary>
    /// 矿舰位解锁更新
    /// </summary>
    public readonly JDEvent MineSlotUnlock = new JDEvent("公会矿舰位解锁");

    #endregion
}

/// <summary>
/// Keeps a current value and a previous one, and notifies listeners with the pair (old, new) only
/// when Set receives a different value. EnteringBattle in EventCenter is one of these.
/// </summary>
public class Status<T>
{
    /// <summary>
    /// Written only inside Set, just before CurStatus changes; until the first real change it stays
    /// at default(T).
    /// </summary>
    private T OldStatus { get; set; }
    public T CurStatus { get; private set; }
    private Action<T, T> _action;

    /// <summary>
    /// The constructor stores the start value without notifying anyone, so listeners hear nothing
    /// until the first Set that changes it.
    /// </summary>
    public Status(T defaultValue = default(T))
    {
        this.CurStatus = defaultValue;
    }

    /// <summary>
    /// 类内部通过Set方法改变状态,此方法能通知外部状态改变
    /// </summary>
    /// <param name="status">状态.</param>
    public void Set(T status)
    {
        // EqualityComparer<T>.Default compares value types without boxing and calls Equals for
        // reference types. Example: with CurStatus false, Set(false) returns here with no
        // callback, while Set(true) goes on and calls listeners with (false, true).
        if (EqualityComparer<T>.Default.Equals(this.CurStatus, status))
            return;
        // Both fields are updated before the callback runs, so a listener that reads CurStatus
        // sees the new value, and a nested Set from inside a listener compares against it.
        OldStatus = CurStatus;
        CurStatus = status;
        // The delegate is null while no listener is registered, and a change with no listeners is
        // still recorded.
        if (_action != null)
        {
            _action(OldStatus, CurStatus);
        }
    }
    /// <summary>
    /// Multicast addition: adding the same delegate twice makes it run twice per change, and
    /// listeners run in the order they were added.
    /// </summary>
    public void AddStatusListener(Action<T, T> listener)
    {
        _action += listener;
    }
    /// <summary>
    /// Removing a delegate that was never added leaves the list unchanged; removing the last one
    /// turns _action back into null, which the check in Set handles.
    /// </summary>
    public void RemoveStatusListener(Action<T, T> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }
}

/// <summary>
/// 所有事件都在一次Update中执行
/// 为了解决一个事件多个接收者以及确保接收次序在JD.EventCenter中添加BufferedEvent的行为被引入
/// </summary>
public class BufferedEvent
{
    /// <summary>
    /// Set by Broadcast and cleared by Update after delivery; it records only that a broadcast is
    /// pending, not how many were made.
    /// </summary>
    private bool isDirty;
    private Action _action;

    public void AddListener(Action listener)
    {
        _action += listener;
    }

    public void RemoveListener(Action listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    /// <summary>
    /// Only marks the event as pending, so listeners run later on the caller of Update. Example:
    /// three Broadcast calls followed by one Update run each listener once; a second Update with no
    /// Broadcast in between runs nothing.
    /// </summary>
    public void Broadcast()
    {
        isDirty = true;
    }

    /// <summary>
    /// Must be called regularly by its owner; EventCenter does this for UpdatePlayerItem from
    /// CoroutineUpdate.
    /// </summary>
    public void Update()
    {
        if (isDirty)
        {
            // If a listener throws, the flag below is not cleared, so the next Update delivers
            // again.
            RealBroadcast();
            // The flag is cleared only after the listeners return, so a Broadcast made by a
            // listener during this delivery is set back to false here and does not schedule
            // another one.
            isDirty = false;
        }
    }

    /// <summary>
    /// Runs the multicast delegate, so listeners run in the order they were added, on the thread
    /// that called Update.
    /// </summary>
    private void RealBroadcast()
    {
        if (_action != null)
        {
            _action();
        }
    }
}
