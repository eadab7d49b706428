/// <summary>
/// One dungeon row; mname is returned as stored and is not translated.
/// </summary>
public class cfg_dungeon
{
	// 副本id
	public int mid { get; set; }

	// 副本名称
	public string mname { get; set; }

	// 副本怪物ID
	public string monst { get; set; }

	// 首通掉落
	public string m_get_first { get; set; }

	// 第二掉落
	public string m_get_second { get; set; }

	// 奖励总经验
	public int ship_exp { get; set; }

	// [章节]
	public int chapter { get; set; }

	// [该怪物组在该章节下的序号]
	public string index { get; set; }

	// 需要完成的关卡
	public int mid_need { get; set; }
}
