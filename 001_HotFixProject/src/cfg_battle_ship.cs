/// <summary>
/// Battle ship row extending cfg_ship_base with combat, item and upgrade columns; Cfg hands these
/// to Ship.Init keyed by ship_id. desc is kept untranslated and passed through Lang.TranslateFromDb
/// on every read, and ToString prints ship_id, the translated name and star_lv, e.g. "[ship_id=5,
/// name=..., star_lv=3]".
/// </summary>
public class cfg_battle_ship : cfg_ship_base
{
    string _desc;

    /// <summary>
    /// 品质
    /// </summary>
    public int qua { get; set; }

    public int battle_weight { get; set; }

    public int ship_trait { get; set; }

    public int itemid { get; set; }

    public float first_atk_ts { get; set; }

    public float atk_interval { get; set; }

    /// <summary>
    /// 描述
    /// </summary>
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public int turn_to_item_num { get; set; }

    public int honour_coin { get; set; }

    public int itemno { get; set; }

    public string equip_slot_type { get; set; }

    public string stat_mod { get; set; }

    public string step_item_num_set { get; set; }

    public int begin_stat_lv { get; set; }

    public int hit { get; set; }

    public int miss { get; set; }

    public override string ToString()
    {
        return string.Format("[ship_id={0}, name={1}, star_lv={2}]", ship_id, name, star_lv);
    }

    public int score { get; set; }
}
