using System.Collections.Generic;

/// <summary>
/// Display name tables indexed by a level or id. They are translated on first use and cached;
/// ClearCache drops them after the language changes.
/// </summary>
public class Constans
{
    private const int MaxReform = 30;

    private static List<string> _reformNum;
    private static List<string> _romaNum;
    private static List<string> _chiefName;
    private static List<string> _matColorName;
    private static List<string> _milityLevelName;

    /// <summary>
    /// Reform (star) level suffix: "" for 0, then "+1", "+2" …
    /// </summary>
    public static List<string> ReformNum
    {
        get
        {
            if (_reformNum == null)
            {
                _reformNum = new List<string> { "" };
                for (int i = 1; i <= MaxReform; i++)
                    _reformNum.Add("+" + i);
            }
            return _reformNum;
        }
    }

    /// <summary>
    /// Roman numerals, index 1 = "I"; index 0 is empty.
    /// </summary>
    public static List<string> RomaNum
    {
        get
        {
            if (_romaNum == null)
            {
                _romaNum = new List<string> { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X",
                    "XI", "XII", "XIII", "XIV", "XV", "XVI", "XVII", "XVIII", "XIX", "XX" };
            }
            return _romaNum;
        }
    }

    /// <summary>
    /// Chief title names indexed by P_PlayerInfo.uchief (ChiefType).
    /// </summary>
    public static List<string> ChiefName
    {
        get
        {
            if (_chiefName == null)
            {
                _chiefName = new List<string> { Lang.Get("无"), Lang.Get("指挥官"), Lang.Get("副指挥官"), Lang.Get("将军"), Lang.Get("上校") };
            }
            return _chiefName;
        }
    }

    /// <summary>
    /// Material quality color names, index = quality (1 white … 6 red); index 0 is empty.
    /// </summary>
    public static List<string> MatColorName
    {
        get
        {
            if (_matColorName == null)
            {
                _matColorName = new List<string> { "", Lang.Get("白色"), Lang.Get("绿色"), Lang.Get("蓝色"), Lang.Get("紫色"),
                    Lang.Get("橙色"), Lang.Get("红色"), Lang.Get("金色") };
            }
            return _matColorName;
        }
    }

    /// <summary>
    /// Military rank names indexed by office level (cfg_lv_office).
    /// </summary>
    public static List<string> MilityLevelName
    {
        get
        {
            if (_milityLevelName == null)
            {
                _milityLevelName = new List<string>();
                int max = Cfg.Office.GetMaxLv();
                for (int i = 0; i <= max; i++)
                {
                    cfg_lv_office data = null;
                    try { data = Cfg.Office.GetOfficeData(i); } catch (KeyNotFoundException) { }
                    _milityLevelName.Add(data != null ? data.office_name : "");
                }
            }
            return _milityLevelName;
        }
    }

    public static void ClearCache()
    {
        _reformNum = null;
        _romaNum = null;
        _chiefName = null;
        _matColorName = null;
        _milityLevelName = null;
    }
}
