/*
 * Wraps an Image and sets its sprite from the state config for a given state id.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _UnionIcon
{
    public Image icon;
    public _UnionIcon(Image image)
    {
        icon = image;
    }

    public void SetUnion(int u)
    {
        icon.sprite = Cfg.State.GetStateSprite(u);
    }
}
