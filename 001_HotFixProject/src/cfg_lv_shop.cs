/// <summary>
/// Shop (intimacy) level row: exp needed for level lv.
/// </summary>
public class cfg_lv_shop
{
    public int lv { get; set; }
    public int exp { get; set; }
}
