/// <summary>
/// Shield state of a battle ship (BattleEntityComponentId.ShipShield): whether the shield is up
/// and how much damage it still absorbs. The shield effect itself is shown by ShieldSystem.
/// </summary>
public class ShipShiled : BattleComponent
{
    public bool IsOn { get; private set; }
    public int Value { get; private set; }

    public void SetShield(int value)
    {
        Value = value;
        IsOn = value > 0;
        owner.ComponentModified(BattleEntityComponentId.ShipShield, this);
    }

    public override void OnRemoved()
    {
        IsOn = false;
        Value = 0;
    }
}
