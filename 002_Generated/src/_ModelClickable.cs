/*
 * Turns a click on this object's collider into the OnClick action, ignoring clicks over UI;
 * RemoveAllListener drops every handler at once.
 */
using System;
using UnityEngine;

/// <summary>
/// 可点击的 3D 模型（需要碰撞体）：点下并在同一模型上抬起时调用 OnClick
/// </summary>
public class _ModelClickable : MonoBehaviour
{
    public Action OnClick;

    void OnMouseUpAsButton()
    {
        if (GLobal.IsTouchOnUI())
        {
            return;
        }
        if (OnClick != null)
        {
            OnClick();
        }
    }

    public void RemoveAllListener()
    {
        OnClick = null;
    }
}
