/// <summary>
/// Name of an area or an NPC planet of the world map.
/// </summary>
public class cfg_npc_castle_name
{
    public int area { get; set; }    // 星区编号
    public int planet_id { get; set; }    // 0 = 星区名
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
}
