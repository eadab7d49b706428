/// <summary>
/// Shield component of a battle ship (BattleEntityComponentId.ShipShield); BattleUnit only creates and finds it.
/// The shield effect itself is shown by ShieldSystem.
/// </summary>
public class ShipShiled : BattleComponent
{
}
