/// <summary>
/// Building dialog constants.
/// </summary>
public static class BUILDING
{
    /// <summary>
    /// The building info tab is registered first (BuildingDialog.OnCreate), so it is tab 0.
    /// </summary>
    public const int USER_INFO_TAB_INDEX = 0;
}
