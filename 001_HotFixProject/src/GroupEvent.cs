/// <summary>
/// AddedOrRemoved stands for either change, for listeners that do not care which one happened.
/// </summary>
public enum GroupEvent
{
	Added, // 添加成员

	Removed, // 移除成员

	AddedOrRemoved // 成员发生变化
}
