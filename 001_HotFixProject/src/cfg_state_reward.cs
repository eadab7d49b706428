/// <summary>
/// Country rank count reward: reaching count in rank type gives reward.
/// </summary>
public class cfg_state_reward
{
    public int type { get; set; }
    public int count { get; set; }
    public string reward { get; set; }
}
