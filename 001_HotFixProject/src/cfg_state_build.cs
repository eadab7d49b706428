/// <summary>
/// Country build cost: the times-th build of the day at country level lv, and what it gives.
/// </summary>
public class cfg_state_build
{
    public int lv { get; set; }
    public int times { get; set; }
    public int metal { get; set; }
    public int crystal { get; set; }
    public int energy { get; set; }
    public int exp { get; set; }
    public long face { get; set; }
}
