/// <summary>
/// 武器特效类型。从 0 开始：舰船类型 1-5 减 1 即对应的值（_ShipRotateAndAttack）。
/// </summary>
public enum WeaponEffectType
{
    Cannno = 0,
    Missile,
    Laser,
    AdvanceLaser,
    Plane,
}
