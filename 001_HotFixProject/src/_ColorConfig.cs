/*
 * Maps quality levels, chief types and planet states to colours, both as Color values and as hex
 * strings for rich text. Quality numbers start at 1, and each lookup subtracts one to index its
 * nine-entry table.
 */
using System;
using UnityEngine;

public static class _ColorConfig {
    #region variables
    private static readonly Color[] Qua = new Color[9] {
       new Color(0.8f, 0.8f, 0.8f),
       new Color(0.0f, 0.8f, 1),
       new Color(0, 1, 0.2f),
       new Color(1, 0.8f, 0),
       new Color(1, 0.2f, 0.2f),
       new Color(0.8f, 0.2f, 1),
       new Color(0, 1, 1),
       new Color(1, 0.6f, 0),
       new Color(0, 0.4f, 1)
    };

    private static readonly string[] _quaColorText = new string[9] { 
        "#CCCCCCFF",
        "#00CCFFFF",
        "#00FF33FF",
        "#FFCC00FF",
        "#FF3333FF",
        "#CC33FFFF",
        "#00FFFFFF",
        "#FF9900FF",
        "#0066FFFF" };

    private static readonly string[] _shipDefQuaColorText = new string[9] {
        "#CCCCCCFF",
        "#00CCFFFF",
        "#00FF00FF",
        "#FFCC00FF",
        "#FF3333FF",
        "#CC33FFFF",
        "#00FFFFFF",
        "#FF9900FF",
        "#0066CCFF" };
    #endregion

    #region public methods
    public static Color GetQuaColor(int qua) {
        // Unlike the text lookups this does not clamp, so qua must be 1 to 9; qua 3 reads Qua[2].
        int index = qua - 1;
        return Qua[index];
    }

    public static string GetQuaColorText(int qua) {
        // Any qua outside 1 to 9 falls back to 1, so 0 or 12 both return the first entry.
        if (qua <= 0 || qua > _quaColorText.Length) {
            qua = 1;
        }

        return _quaColorText[qua - 1];
    }

    public static string GetShipDefQuaColorText(int qua)
    {
        // The bounds come from _quaColorText, which also has nine entries, so the same 1 to 9
        // range applies.
        if (qua <= 0 || qua > _quaColorText.Length)
        {
            qua = 1;
        }

        return _shipDefQuaColorText[qua - 1];
    }

    public static Color GetChiefColor(int chief)
    {
        // Chief 1 and 2 reuse the sixth and fourth quality colours; unknown values get the first.
        switch(chief)
        {
            case 1:
                return Qua[5];
            case 2:
                return Qua[3];
            case 3:
                return new Color(129f / 255, 230f / 255, 1);
            default:
                return Qua[0];
        }
    }

    public static String GetStateColor(int state)
    {
        string result = string.Empty;

        // The raw state is converted through STATE_Utils.GetState first; states not listed in the
        // switch return string.Empty.
        PLANET_STATE pState = STATE_Utils.GetState(state);
        switch(pState)
        {
            case PLANET_STATE.Empire:
                result = "#00FF33FF";
                break;
            case PLANET_STATE.Union:
                result = "#00CCFFFF";
                break;
            case PLANET_STATE.Republic:
                result = "#FF3333FF";
                break;
            case PLANET_STATE.Pirate:
                result = "#FF3333FF";
                break;
        }

        return result;
    }
    #endregion
}
