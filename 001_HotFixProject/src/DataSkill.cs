/// <summary>
/// Store of ship skill config; no skill table is loaded by Cfg, so it holds nothing yet.
/// </summary>
public class DataSkill
{
}
