/// <summary>
/// Stealth look of a battle ship (BattleEntityComponentId.Stealth); BattleUnit only creates and finds it.
/// </summary>
public class StealthMat : BattleComponent
{
}
