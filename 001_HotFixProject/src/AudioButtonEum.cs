/// <summary>
/// Sound ids played with AudioType.Button.
/// </summary>
public enum AudioButtonEum
{
    look_ship = SoundType.ID_2001,
}
