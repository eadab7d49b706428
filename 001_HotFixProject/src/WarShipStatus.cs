/// <summary>
/// State of a ship (P_ShipInfo.status); the values are ShipStatus'.
/// </summary>
public enum WarShipStatus
{
    SHIP_STATUS_IDLE = ShipStatus.Idle,
    SHIP_STATUS_ATK = ShipStatus.Attack,
}
