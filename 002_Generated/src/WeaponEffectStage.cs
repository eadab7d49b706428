/// <summary>
/// 武器特效阶段：开火、弹道、命中
/// </summary>
public enum WeaponEffectStage
{
    Fire = 0,
    Bullet,
    Hit,
}
