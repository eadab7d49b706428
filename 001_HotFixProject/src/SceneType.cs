/// <summary>
/// Scene names (switched to by name with ToString()).
/// </summary>
public enum SceneType
{
    Login,
    Loading,
    City,
    World,
    Galaxy,
}
