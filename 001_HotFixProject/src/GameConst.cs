/// <summary>
/// Numeric constants of the game rules.
/// </summary>
public static class GameConst
{
    /// <summary>
    /// Config percentages are stored in ten-thousandths.
    /// </summary>
    public const float TenThousand = 10000f;
}
