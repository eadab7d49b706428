/// <summary>
/// Ship hull types (cfg ship type).
/// </summary>
public static class ShipType
{
    public const int Frigate = 1;
    public const int Destroyer = 2;
    public const int Cruiser = 3;
    public const int Battleship = 4;
}
