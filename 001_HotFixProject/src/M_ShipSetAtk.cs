/// <summary>
/// Mission mark: the running mission flow wants this ship put into the attack fleet, so the fleet
/// change dialog opens on its ship type.
/// </summary>
public class M_ShipSetAtk
{
    public int _shipId;

    public M_ShipSetAtk(int shipId)
    {
        _shipId = shipId;
    }
}
