/// <summary>
/// Mission of the pioneer force (slxf) event: same columns as cfg_mission, keyed by tid.
/// </summary>
public class cfg_slxf : cfg_mission
{
}
