/// <summary>
/// Talent (robot buff) tier, keyed by id; type is Const.TalentQuaType.
/// </summary>
public class cfg_talent
{
    public int id { get; set; }
    public int type { get; set; }
    public int level { get; set; }
    public int qua { get; set; }
    public int buff { get; set; }
    public int building_level { get; set; }    // 所需指挥中心等级
    public int need_gold { get; set; }
    public int time { get; set; }
}
