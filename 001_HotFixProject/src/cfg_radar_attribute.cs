/*
 * Holds one radar attribute row. It keeps the loaded columns, and name, desc, tips and
 * main_attr_desc are translated through Lang.TranslateFromDb on every read. Three derived members
 * sit alongside the columns to be set after loading.
 */
using System.Collections.Generic;

/// <summary>
/// Radar attribute row, keyed by id; paramStrs, _dicCondition and dic are filled by DataRadarAttribute.
/// </summary>
public class cfg_radar_attribute
{
    public int id { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public string desc_params { get; set; }
    public string condition { get; set; }
    public int icon { get; set; }
    public int place { get; set; }
    public int type { get; set; }
    public int min_quality { get; set; }
    string _tips;
    public string tips
    {
        get { return Lang.TranslateFromDb(_tips); }
        set { _tips = value; }
    }
    string _main_attr_desc;
    public string main_attr_desc
    {
        get { return Lang.TranslateFromDb(_main_attr_desc); }
        set { _main_attr_desc = value; }
    }

/// <summary>
/// paramStrs, _dicCondition and dic are plain settable properties that start null. Nothing in this
/// class fills them, so readers see null until they are set, and desc_params and condition stay raw
/// strings.
/// </summary>
public string[] paramStrs { get; set; }
public Dictionary<int, int> _dicCondition { get; set; }
public Dictionary<int, object[]> dic { get; set; }
}
