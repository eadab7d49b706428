/// <summary>
/// One row of the building unlock table; Cfg keys these rows by building_pos, so each position must
/// be unique.
/// </summary>
public class cfg_building_unlock
{
	// 建筑编号 可以配置成一样的类型，但不同的编号
	public int building_pos { get; set; }

	// 建筑类型
	public int building_type { get; set; }

	//解锁条件 --- 玩家等级 可以为0
	public int user_lv { get; set; }

	//解锁条件 --- 玩家主基地等级 可以为0
	public int main_lv { get; set; }

	//解锁条件 --- 关联任务id 可以为0
	public int mission_id { get; set; }

	//解锁条件 --- 关联虚空副本编号id 可以为0
	public int dungeon_id { get; set; }

	//解锁方式
	public int unlock_type { get; set; }

	//解锁使用道具id 以及数量
	public string unlock_item { get; set; }
}
