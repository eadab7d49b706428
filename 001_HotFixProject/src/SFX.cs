/// <summary>
/// Sound ids played with AudioType.Effect.
/// </summary>
public static class SFX
{
    public const int ButtonShortClick = SoundType.ID_2002;
    public const int Technology_ProgressBegins = SoundType.ID_3001;
    public const int Technology_StopProgress = SoundType.ID_3002;
}
