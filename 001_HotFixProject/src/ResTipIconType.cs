/// <summary>
/// Two tip icon states: Half=0 and Full=1.
/// </summary>
public enum ResTipIconType
{
    Half = 0,
    Full = 1
}
