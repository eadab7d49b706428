/// <summary>
/// Time units in seconds.
/// </summary>
public static class Define
{
    public const int TIME_MINUTE = 60;
    public const int TIME_HOUR = 60 * TIME_MINUTE;
}
