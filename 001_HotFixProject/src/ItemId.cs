/// <summary>
/// Integer item ids used as shared keys, and ResType takes Metal, Crystal and Energy (1 to 3) as
/// its own values. Ids fall in bands, such as small ids below 100, quick resource purchases at
/// 10001 to 10011, fleet and base items at 11000 to 12004, timed speedups at 13001 to 13003 and
/// supply items at 18001. Several names share one value, so a reverse lookup from number to name is
/// ambiguous, and such names cannot be separate case labels in one switch.
/// </summary>
public static class ItemId
{
    public const int Metal = 1; // 矿物

    public const int Crystal = 2; // 晶体

    public const int Energy = 3; // 能源

    public const int Gold = 10; // 金币

    public const int Exp = 11; // 经验

    public const int SkillBook = 14006; // 技能书

    public const int VipPoint = 14; // VIP点数,k币变

    public const int PrivilegeTime = 15; // 特权时间

    public const int ProtectTime = 16; // 免伤时间

    public const int BuildingTeamTime = 17; // 建造队列时间

    public const int Exploit = 18; // 军功

    public const int CollectRobot = 20; // 采集机器人

    public const int SoldierForce = 21; // 兵力

    public const int SmartResearch = 22; // 智能研发

    public const int BuildingSpeedUp = 23; // 建筑队列加速时间

    public const int RecruitSpeedUp = 24; // 招募队列加速时间

    public const int ProduceBook = 25; // 生产书

    public const int SeniorRecruitSpeedUp = 26; // 高级招募队列加速时间

    public const int Equip = 100; // 战利品

    public const int Radar = 300; // 召唤令

    public const int Soldier = 301; // 兵

    public const int StateCoin = 302; // 外交战功币

    public const int AutoBuildTimes = 19; // 智能建造次数

    public const int ActionPower = 13; // 行动力

    public const int BroadCast = 14001; // 小喇叭

    public const int ServBuff_WarpEngine = 13004; // 曲速充能器

    public const int ServBuff_RecruitSpeedUp = 13005; // 指挥中心军官

    public const int Spirit = 13; // 精神值

    public const int SpiritBox = 18001; // 离线补给箱
    
    // 玩家拥有队列道具
    public const int ConstructionTeam0 = 15001;
    public const int ConstructionTeam1 = 15002;
    
    // 物资快捷购买
    public const int QuickBuyResMetal1W = 10001; // 快捷购买1W矿物
    
    /// <summary>
    /// Quick-buy ids step by four per size: metal is 10001, 10005 and 10009, with crystal one
    /// higher and energy two higher at each size.
    /// </summary>
    public const int QuickBuyResMetal5W = 10005; // 快捷购买5W矿物
    
    public const int QuickBuyResMetal30W = 10009; // 快捷购买30W矿物
    
    public const int QuickBuyResCrystal1W = 10002; // 快捷购买1W晶体
    
    public const int QuickBuyResCrystal5W = 10006; // 快捷购买5W晶体
    
    public const int QuickBuyResCrystal30W = 10010; // 快捷购买30W晶体
    
    public const int QuickBuyResEnergy1W = 10003; // 快捷购买1W能源
    
    public const int QuickBuyResEnergy5W = 10007; // 快捷购买5W能源
    
    public const int QuickBuyResEnergy30W = 10011; // 快捷购买30W能源
    
    // AF
    public const int AF = 13; // AF
    
    /// <summary>
    /// AFSupply repeats 18001, the value of SpiritBox.
    /// </summary>
    public const int AFSupply = 18001; // AF补给箱

    public const int FleetRecall = 11005;

    public const int SuperFleetRecall = 11006;

    public const int FleetTransition = 11003;

    public const int SuperFleetTransition = 11004;

    public const int Protection = 11007;

    public const int SuperProtection = 11008;

    public const int FreeBaseWarp = 12004;

    public const int LowerBase = 11000;

    public const int RandomBase = 11001;

    public const int DirectionalBase = 11002;

    public const int FreeFleetRecall = 12001;

    public const int FreeFleetTransition = 12002;

    public const int FreeRebelSweep = 12003;

    public const int SpeedUp5M = 13001;

    public const int SpeedUp1H = 13002;

    public const int SpeedUp12H = 13003;

    /// <summary>
    /// These three speedups are 30 to 32, while TriggerType gives the same names 0 to 2, so a cast
    /// between the two does not map one name onto its match.
    /// </summary>
    public const int SolderSpeedUp5M = 30; // 招募加速5分钟

    public const int BuildingSpeedUp5M = 31; // 建筑加速5分钟

    public const int TechSpeedUp5M = 32; // 科研加速5分钟

    public const int HarvestCount = 33; // 钻头个数

    public const int MetalBravery = 19004; // 战功

    public const int BaseWarToken = 10034; // 基地战令牌

    public const int ResRobot = 40017; // 资源采集机器人

    public const int TechRobot = 40018; // 科技研发机器人

    public const int ShipSection = 34; // 船体材料

    public const int Line = 50002; // 军需条
    
    public const int Cube = 50003; // 军需方块
    
    public const int GoldHead = 13007;// 黄金头像框
    
    public const int SilverHead = 13008;// 白银头像框
}
