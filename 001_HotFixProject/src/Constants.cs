/// <summary>
/// Shared constant values.
/// </summary>
public static class Constants
{
    public const string Empty = "";
}
