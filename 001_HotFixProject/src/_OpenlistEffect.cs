using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opening effect of a list: the rows of the content unfold one after another from the top.
/// </summary>
public class _OpenlistEffect
{
    private const float RowTime = 0.15f;
    private const float RowDelay = 0.04f;

    private readonly Transform _content;

    public _OpenlistEffect(Transform content)
    {
        _content = content;
    }

    public void StartEff()
    {
        int index = 0;
        for (int i = 0; i < _content.childCount; i++)
        {
            Transform row = _content.GetChild(i);
            if (!row.gameObject.activeSelf)
            {
                continue;
            }
            row.DOKill(true);
            Vector3 scale = row.localScale;
            row.localScale = new Vector3(scale.x, 0f, scale.z);
            row.DOScaleY(1f, RowTime).SetDelay(index * RowDelay);
            index++;
        }
    }
}
