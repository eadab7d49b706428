/// <summary>
/// Ids of function sounds (AudioType.ES) played on building actions.
/// </summary>
public class DataFunc
{
    public enum BuildingEvent
    {
        CLICKUPGRADE = 1,   // 点击升级建筑
    }
}
