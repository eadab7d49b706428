/// <summary>
/// Sound ids played with AudioType.TYPE_SOUND.
/// </summary>
public enum AudioID
{
    OTHER_BOX_OPEN = SoundType.ID_2005,
}
