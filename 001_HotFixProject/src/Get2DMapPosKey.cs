/// <summary>
/// Building positions the city camera can move to.
/// </summary>
public static class Get2DMapPosKey
{
    public const int Barrack = BuildingTypes.RobotFactory1;
}
