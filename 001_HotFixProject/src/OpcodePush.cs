/// <summary>
/// Integer codes for push messages, most in the 2010 to 2068 range, with battle and map pushes
/// placed in the nested World class. No value repeats across the two classes, so one table keyed by
/// code can hold every constant. A new code must avoid every value here, including World's 2035 and
/// 2059, which sit inside the outer range.
/// </summary>
public static class OpcodePush
{
	public const int PUSH_BROADCAST = 2010;// 广播
	
	public const int NEW_MAIL = 2013; // 新邮件
	
	public const int UPDATE_POS = 2018; // 身份改变要推送下位置

	public const int BASE_WARP_LEAVE = 2052; // 基地换位

	public const int UPDATERES = 2019;// 资源收获推送

    public const int FLEET_ACTION = 2015; // 舰队行动活动

    public const int FLEET_ACTION_END = 2016; // 舰队行动结束

    public const int UPDATE_LOCAL_FLEET = 2051; // 星图舰队状态变化推送

    public const int GRID_INFO_CHANGE = 2048; // 网格信息变动推送

    public const int BEAT_WILD_PRIATES = 2049; // 举报云游海盗成功

    public const int USER_TERRAIN_REFRESH = 2054; // 区域刷新通知

    public const int REFRESH_RESPLANETFARM = 2068; // 资源模块配置修改通知

    public const int UNLOCK_NEW_EQUIP = 2050; // 解锁新建筑或者道具推送

	public const int GAIN_ITEM = 2031; // 得到道具

	public const int EXP_CHANGE = 2024; // 经验变动

	public const int BASE_POS_CHANGE = 2034; // 基地坐标推送

    public const int SHOP_PAGE_UPDATE = 2025; // 商店刷新推送

    public const int UNLOCK_BUILDING = 2027; // 建筑解锁通知

    public const int MAIN_MISSION_FINISH = 2028; // 主线任务完成

    public const int DAILY_MISSION_FINISH = 2029; // 每日任务完成

    public const int Recharge = 2030; // 充值

    public const int GROW_MISSION_PUSH = 2032; // 成长任务推送

    public const int DAILY_MISSION_PUSH = 2033; // 每日任务更新推送

    public const int BATTLE_POWER_PUSH = 2036; // 战力推送

    public const int GROW_TILI_PUSH = 2037; // 体力推送

	public const int Customer_Service_Reply = 2039; // 客服回复

	public const int AUTO_GIVE_SOLDIER = 2040; // 自动获得兵力

	public const int SERVER_REFRESH = 2041;// 服务器刷新提示

    public const int RECENT_MSG_PUSH = 2042; // 大事纪推送  

    public const int ACT_PUSH_UPDATE = 2043; // 基本活动领取状态刷新

    public const int ACT_PUSH_UPDATE_All = 2044; // 所有在线玩家都会收到

    public const int GET_ROB_BACK_RES = 2045; // 挽回玩家领取奖励

    public const int ACT_PUSH_UPDATE2 = 2047; // 冲级活动完成推送 需要判断活动唯一编号

    public const int BUY_RMB_GIFT_SUCC = 2055; // 直购礼包购买成功

    public const int BUILDING_TEAM_FREE_ACC = 2056; // 建筑免费加速推送

    public const int TECH_TEAM_FREE_ACC = 2057; // 科研免费加速推送

    public const int SOLDIER_TEAM_FREE_ACC = 2058; // 兵工厂免费加速推送

    public const int DAILY_MISSION_REFRESH = 2060; // 每日任务刷新

    public const int STATE_RANK_REFRESH = 2061; // 征战排行版推送

    public const int SLXF_MISSION_REFRESH = 2062; // 更新三联星访任务推送

    public const int DAILY_REWARD_REFRESH = 2063; // 更新每日奖励任务推送

    public const int PUSH_STATE_BROADCAST = 2064; // 征战排行广播

    public const int ITEM_DROPS = 2066; // 掉落道具

    public const int THRONE_MISSION = 2067; // 王座任务

	/// <summary>
	/// PLANET_WAR is 2026, between SHOP_PAGE_UPDATE 2025 and UNLOCK_BUILDING 2027, even though it
	/// is declared last.
	/// </summary>
	public const int PLANET_WAR = 2026; // 重启

    /// <summary>
    /// Reached as OpcodePush.World. Its first three codes use 10001 to 10003, outside the outer
    /// 20xx range, and the same numbers appear in ReportType, so the kind of code must be known
    /// before a number is mapped to a name.
    /// </summary>
    public static class World
    {
        public const int BATTLE_PIRATE = 10001; // 对海盗开始战斗
    
     	public const int HOSTILE_ATTACK = 10002; // 被敌对玩家攻击
    
     	public const int HOSTILE_ATTACK_DELETE = 10003; // 清除该次敌对事件
    
        public const int Daily_Priates_Limited = 2059; // 每日打海盗上限
    
	    public const int MAP_STEP_UPDATE = 2035;//迷雾中的战斗好数信息推送 
    }
}
