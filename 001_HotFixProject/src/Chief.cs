/// <summary>
/// Chief titles (P_PlayerInfo.uchief); the values are ChiefType's: 0 none, then the ranks from 1.
/// </summary>
public enum Chief
{
    None = ChiefType.NONE,
    Emperor = ChiefType.COMMANDER,
    Duty_Minister1 = ChiefType.VICE_COMMANDER,
    Duty_Minister2 = ChiefType.GENERAL,
    Duty_Minister3 = ChiefType.COLONEL,
}
