/// <summary>
/// What one equipment adds to a ship (DataEquip.GetEquipPower): singleValue is its main value (firepower of weapons,
/// shield of shields, hp of hp parts); shields also add anti-aircraft.
/// </summary>
public class EquipAddValues
{
    public EquipType type;
    public int singleValue;
    public int shield;
    public int anti_aircraft;
    public int hp;
}
