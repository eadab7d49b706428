/// <summary>
/// Fixed component slot indices 0 to 6, with TotalComponents at 7 as one past the last slot, so a
/// new slot would take 7 and the total would move up.
/// </summary>
public static class BattleCL
{
    // 关联Component
    public const int ShipObject = 0;
    public const int ShipUI = 1;
    public const int ShipProperty = 2;
    public const int BuffList = 3;
    public const int Shield = 4;
    public const int ScatterRelay = 5;
    public const int StealthMat = 6;
    public const int TotalComponents = 7;
}
