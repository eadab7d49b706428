/// <summary>
/// Mission type ids: Main, MainMission and NORMAL are all 0, Free is 1, Grow 221, Daily 222.
/// GetTypeName returns the localized main label for 0 and the side label for every other value.
/// </summary>
public class MissionType
{
    public const int Main = 0;
    public const int Free = 1;
    public const int Grow = 221;
    public const int Daily = 222;
    // Main under the names the mission-reward listeners use.
    public const int MainMission = Main;
    public const int NORMAL = Main;
    public static string GetTypeName(int t)
    {
        switch (t)
        {
            case Main:
                return Lang.Get("主线");
            default:
                return Lang.Get("支线");
        }
    }
}
