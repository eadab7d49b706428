/*
 * A clickable Text that reads a coordinate pair through Text4Coord.TryParseCoord, so both accept
 * the same formats, and sends it to _CoordCallback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 带下划线的可点文本（如邮件标题里的坐标链接）：点击时把文本里的 [x,y] 坐标传给 _CoordCallback
/// </summary>
public class TextUnderLine : Text, IPointerClickHandler
{
    public Action<Vector2> _CoordCallback;

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 coord;
        if (_CoordCallback != null && Text4Coord.TryParseCoord(text, out coord))
        {
            _CoordCallback(coord);
        }
    }
}
