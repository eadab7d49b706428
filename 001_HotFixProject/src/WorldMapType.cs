/// <summary>
/// Opening steps of the world map (WorldUtils.GetMapStep()).
/// </summary>
public enum WorldMapType
{
    Southern = 0,
    Middle = 50,
    Northern = 100,
}
