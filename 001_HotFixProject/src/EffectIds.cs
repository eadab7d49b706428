/// <summary>
/// Effect prefab ids used by the guide effects.
/// </summary>
public enum EffectIds
{
    None = 0,
    ClickCycle = 1,
}
