/// <summary>
/// 战舰爆炸特效大小。值就是 _BattlePreload._shipExplosions 的下标；E/M/L 是战斗里用的简写。
/// </summary>
public enum ShipExpolsionEffectType
{
    Small = 0,
    Middle = 1,
    Large = 2,
    E = Small,
    M = Middle,
    L = Large,
}
