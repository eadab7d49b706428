/// <summary>
/// Slots of the command center's ship display (left, center, right).
/// </summary>
public enum CmdTeamId
{
    Left = 0,
    Center = 1,
    Right = 2,
}
