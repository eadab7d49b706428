/// <summary>
/// EffectOrderUtil 调整渲染顺序时筛选哪些渲染器
/// </summary>
public enum MeshTypeFliter
{
    All = 0,
    MeshRenderer,
    ParticleRenderer,
}
