/// <summary>
/// Ship hull types (cfg ship type).
/// </summary>
public static class ShipType
{
    public const int Destroyer = 2;
    public const int Cruiser = 3;
}
