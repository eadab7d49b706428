/// <summary>
/// Positions in one fire record of the battle report (int[]).
/// </summary>
public enum AttackFireIndex
{
    Damage = 0,
    TargetUuid = 1,
    DmgType = 2,
}
