/*
 * Pairs a pooled effect transform with the type, stage and level it was taken under; all four are
 * set once in the constructor and are read-only afterwards.
 */
using UnityEngine;

/// <summary>
/// 从 _BattlePreload 池里取出的一个武器特效，记下放回池所需的类型、阶段和等级
/// </summary>
public class ParticleEffect
{
    public Transform Transform { get; private set; }
    public WeaponEffectType EffectType { get; private set; }
    public WeaponEffectStage EffectStage { get; private set; }
    public int Level { get; private set; }

    public ParticleEffect(Transform transform, WeaponEffectType type, WeaponEffectStage stage, int level)
    {
        Transform = transform;
        EffectType = type;
        EffectStage = stage;
        Level = level;
    }
}
