/// <summary>
/// The guide ship flying over the city. The city scene hides it together with its other scene
/// objects; the last state is kept so a ship woken later starts in it.
/// </summary>
public class _CityGuideShip : JDBehaviour
{
    private static _CityGuideShip _instance;
    private static bool _visible = true;

    public override void Awake()
    {
        _instance = this;
        gameObject.SetActive(_visible);
    }

    public static void SetVisible(bool isVisible)
    {
        _visible = isVisible;
        if (_instance)
        {
            _instance.gameObject.SetActive(isVisible);
        }
    }
}
