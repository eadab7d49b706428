/// <summary>
/// Damage kind carried in a fire record.
/// </summary>
public enum DmgType
{
    Normal = 0,
    Miss = 1,
    Crit = 2,
}
