/// <summary>
/// Action codes carried by the state push (EMessage.State).
/// </summary>
public enum ECountryAction
{
    None = 0,
    DailyReport = 1,
}
