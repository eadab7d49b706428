/// <summary>
/// Holds one lazily created, shared set of JDEvent channels for dialog, loading, scene, logout,
/// server-list, recharge and FPS-display notifications. Instance builds the object on first access.
/// Destroy drops it, so the next access creates fresh, empty events, while listeners attached to
/// the old events stay with the old object and receive nothing more.
/// </summary>
public class MainEventCenter
{
    private static MainEventCenter _instance;

    public static MainEventCenter Instance
    {
         get
        {
            if (_instance!=null)
            {
                return _instance;
            }

            _instance = new MainEventCenter();

            return _instance;
        }
    }

    public static void Destroy()
    {
        _instance = null;
    }
    public readonly JDEvent DialogShow = new JDEvent(string.Empty);
    public readonly JDEvent DialogClose = new JDEvent(string.Empty);
    public readonly JDEvent LoadingFinish = new JDEvent(string.Empty);
    public readonly JDEvent<string, string> SceneSwitch = new JDEvent<string, string>(string.Empty);
    public readonly JDEvent Logout = new JDEvent(string.Empty);
    public readonly JDEvent RefreshServerList = new JDEvent(string.Empty);

    public readonly JDEvent<int, string> ClientRechargeCallback = new JDEvent<int, string>(string.Empty);
    public readonly JDEvent SwitchFpsShown = new JDEvent(string.Empty);
}
