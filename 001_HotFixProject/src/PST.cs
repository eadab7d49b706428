/// <summary>
/// Player states (P_PlayerInfo.ustate): 1 empire, 2 federation, 3 republic.
/// </summary>
public enum PST
{
    zh = 1,
    dj = 2,
    gh = 3,
}
