/// <summary>
/// Component slots of a battle ship entity as the ship components name them; same numbers as
/// BattleEntityComponentId.
/// </summary>
public enum BattleShipComp
{
    BattleShip = BattleEntityComponentId.Ship,
    BattleShipUI = BattleEntityComponentId.ShipUI,
    Property = BattleEntityComponentId.ShipProperty,
    Buff = BattleEntityComponentId.BuffList,
}
