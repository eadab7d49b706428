/// <summary>
/// Resource field output per hour by type and level.
/// </summary>
public class cfg_lv_res
{
    public ResType building_type { get; set; }
    public int building_level { get; set; }
    public int output_hour { get; set; }
}
