/// <summary>
/// Steps of the chief election (P_Election.step).
/// </summary>
public enum EElectionStep
{
    None = 0,
    Sign = 1,
    Vote = 2,
    Cool = 3,
}
