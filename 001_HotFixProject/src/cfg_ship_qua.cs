/// <summary>
/// Ship quality (class) row, keyed by qua_id.
/// </summary>
public class cfg_ship_qua
{
    public int qua_id { get; set; }
    public int ship_qua_mod { get; set; }
    public int ship_qua_step_mod { get; set; }
}
