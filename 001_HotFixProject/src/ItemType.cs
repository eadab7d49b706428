/// <summary>
/// Unknown is 0 and is the default.
/// </summary>
public enum ItemType
{
    Unknown, // 未知

    Other, // 道具

    Parts, // 配件

    Drawing // 图纸
}
