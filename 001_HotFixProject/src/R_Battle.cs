/// <summary>
/// Battle type (P_FleetAction_common.b_type) of a release-power action, which has no fleet line.
/// </summary>
public enum R_Battle
{
    BATTLE_ReleasePower = 99,
}
