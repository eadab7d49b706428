/// <summary>
/// Chief title of a state's head (P_PlayerInfo.uchief).
/// </summary>
public enum eStateType
{
    ST_None = ChiefType.NONE,
    ST_Emperor = ChiefType.COMMANDER,
}
