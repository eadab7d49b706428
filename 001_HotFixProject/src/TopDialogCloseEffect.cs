using UnityEngine;

/// <summary>
/// The closing animation of a top dialog; the dialog keeps the object and re-shows it.
/// </summary>
public class TopDialogCloseEffect : IEffectCanvas
{
    const string path = "PFB_dialog_close";
    readonly GameObject _effect;

    public TopDialogCloseEffect(Transform parent)
    {
        _effect = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(path));
        _effect.transform.SetParent(parent);
        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;
        OnCanvas();
        _effect.SetActive(true);
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }

    public GameObject GetObject()
    {
        return _effect;
    }
}
