/// <summary>
/// Sound ids played with AudioType.Voice.
/// </summary>
public static class AudioKey
{
    public const int OffEntranceWorld = SoundType.ID_3031;
}
