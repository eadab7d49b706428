/// <summary>
/// "type" of the version-check reply (LitJson maps the JSON int onto it).
/// </summary>
public enum UpdateType
{
    NONE = 0,
    HOT_UPDATE = 1,
    PACKAGE_UPDATE = 2,
    None = NONE // __Game__ spells it this way
}
