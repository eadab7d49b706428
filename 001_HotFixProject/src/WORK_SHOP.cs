/// <summary>
/// Workshop constants.
/// </summary>
public static class WORK_SHOP
{
    /// <summary>
    /// Most materials one workshop production takes ("5个", DataWorkShop.GetMaxMatProduceNum).
    /// </summary>
    public const int CONFIG_MATERIAL_TEAM_NUMS = 5;
}
