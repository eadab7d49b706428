/// <summary>
/// State of a ship (P_ShipInfo.status).
/// </summary>
public enum ShipStatus
{
    Idle = 0,
    Attack = 1,
}
