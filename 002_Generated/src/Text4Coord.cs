/*
 * A Text that, on click, parses the first bracketed coordinate pair in its text and passes it to a
 * callback; TextUnderLine reuses the static parser.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 带坐标的文本：点击时取文本里第一个 [x,y]（或 (x,y)）坐标，传给 _CoordCallback
/// </summary>
public class Text4Coord : Text, IPointerClickHandler
{
    public Action<Vector2> _CoordCallback;

    /// <summary>
    /// Accepts [ or ( and ] or ), an ASCII or full-width comma, an optional minus sign and
    /// decimals; brackets need not match, so "[3,4)" also parses.
    /// </summary>
    static readonly Regex s_coord = new Regex(@"[\[\(]\s*(-?\d+(?:\.\d+)?)\s*[,，]\s*(-?\d+(?:\.\d+)?)\s*[\]\)]");

    public static bool TryParseCoord(string s, out Vector2 coord)
    {
        coord = Vector2.zero;
        if (string.IsNullOrEmpty(s)) return false;
        var m = s_coord.Match(s);
        if (!m.Success) return false;
        // Invariant culture keeps "." as the decimal mark on any device locale; "at (12, -3.5)"
        // gives (12, -3.5).
        coord = new Vector2(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
            float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
        return true;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 coord;
        if (_CoordCallback != null && TryParseCoord(text, out coord))
        {
            _CoordCallback(coord);
        }
    }
}
