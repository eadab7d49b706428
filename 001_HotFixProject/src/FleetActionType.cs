/// <summary>
/// Battle types of a fleet action (P_FleetAction_common.b_type) shown in the fleet list; the values are BattleType's.
/// </summary>
public enum FleetActionType
{
    StarWar = BattleType.ChengZhan,
    Stronghold = BattleType.BattleInBase,
}
