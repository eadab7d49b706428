/// <summary>
/// Positions in one scatter (splash) record of the battle report (int[]).
/// </summary>
public enum ScatterInfo
{
    Damage = 0,
    TargetUuid = 1,
}
