/// <summary>
/// Result of creating a state.
/// </summary>
public class P_StateBuild {
    public int face;			// 权能脸谱
    public string need_items;	//  建立发权能消耗材料
	public int state_lv;		//  当前玩家的等级
	public int state_exp;       //  当前玩家的经验值
}
