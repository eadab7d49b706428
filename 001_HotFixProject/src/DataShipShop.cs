/*
 * Looks up a mall display row by id and returns its two descriptions and the colour of desc2,
 * falling back to empty text or white when the row or colour is missing or malformed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the ship mall (cfg_ship_display), keyed by id.
/// </summary>
public class DataShipShop
{
    Dictionary<int, cfg_ship_display> _data = new Dictionary<int, cfg_ship_display>();

    public void Init(Dictionary<int, cfg_ship_display> data)
    {
        _data = data;
    }

    /// <summary>
    /// Returns null for an unknown id, which each getter below turns into its fallback.
    /// </summary>
    cfg_ship_display Get(int id)
    {
        cfg_ship_display row;
        _data.TryGetValue(id, out row);
        return row;
    }

    public string GetDesc1(int id)
    {
        var row = Get(id);
        return row != null ? row.desc1 : "";
    }

    public string GetDesc2(int id)
    {
        var row = Get(id);
        return row != null ? row.desc2 : "";
    }

    /// <summary>
    /// Colour of desc2 ("#RRGGBB"); white when not set.
    /// </summary>
    public Color GetDesc2Color(int id)
    {
        var row = Get(id);
        if (row == null || string.IsNullOrEmpty(row.desc2_color))
        {
            return Color.white;
        }
        string hex = row.desc2_color.TrimStart('#');
        uint v;
        // Eight hex digits are read as RRGGBBAA; any other length or non-hex text gives white.
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v))
        {
            return Color.white;
        }
        // Six digits get an opaque alpha byte appended, so "FF8000" becomes 0xFF8000FF and the
        // shifts below read R, G, B, A.
        if (hex.Length == 6) v = (v << 8) | 0xff;
        return new Color(((v >> 24) & 0xff) / 255f, ((v >> 16) & 0xff) / 255f, ((v >> 8) & 0xff) / 255f, (v & 0xff) / 255f);
    }
}
