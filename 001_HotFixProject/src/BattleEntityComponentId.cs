/// <summary>
/// Component slots of a battle entity (Entity.GetComponent/HasComponent index).
/// </summary>
public static class BattleEntityComponentId
{
    public const int Ship = 0;
    public const int ShipUI = 1;
    public const int ShipProperty = 2;
    public const int ScatterRelay = 3;
    public const int Stealth = 4;
    public const int BuffList = 5;
    public const int ShipShield = 6;

    public const int Count = 7;
}
