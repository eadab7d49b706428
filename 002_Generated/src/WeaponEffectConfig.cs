/// <summary>
/// 武器特效配置：特效对象要放到的层
/// </summary>
public class WeaponEffectConfig
{
    public int PreferredLayer { get; set; }
}
