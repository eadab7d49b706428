/// <summary>
/// Robot (soldier) production constants.
/// </summary>
public class DataSoldier
{
    /// <summary>
    /// Energy used to produce one robot.
    /// </summary>
    public float EnergyCost { get; private set; }

    public DataSoldier()
    {
        EnergyCost = 1f;
    }
}
