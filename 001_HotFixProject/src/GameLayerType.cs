/// <summary>
/// Unity layer indexes.
/// </summary>
public enum GameLayerType
{
    Default = 0,
    UI = 5,
    UICam3D = 8,
}
