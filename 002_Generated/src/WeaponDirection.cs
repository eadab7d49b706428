/// <summary>
/// 武器朝向。BattleShip 用 (WeaponDirection)(i % 2) 给成对的武器交替赋值。
/// </summary>
public enum WeaponDirection
{
    LeftToRight = 0,
    RightToLeft = 1,
    Left = LeftToRight,
    Right = RightToLeft,
}
