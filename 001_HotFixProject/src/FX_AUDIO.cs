/// <summary>
/// Sound ids of dialog open/close effects (AudioType.FX).
/// </summary>
public static class FX_AUDIO
{
    public const int RELEASE_171 = SoundType.ID_2003;
    public const int RELEASE_SLIP_1 = SoundType.ID_2004;
}
