/// <summary>
/// State of a resource plot (P_FarmRes.status).
/// </summary>
public enum FarmResPlantSatus
{
    Idle = 0,
    Producing = 1,
    Finished = 2,
    Freeze = 3,
}
