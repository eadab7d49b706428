/// <summary>
/// Steps of a base move (P_MovePlanet.state).
/// </summary>
public static class MovePlanetStep
{
    public const int StartMove = 1;
}
