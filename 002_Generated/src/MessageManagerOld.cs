using UnityEngine;

/// <summary>
/// The launcher's floating text hint (_HintOld from prefab "HintOld").
/// </summary>
public static class MessageManagerOld
{
    public static void Show(string msg)
    {
        _HintOld hint = AssetBundleLoader.LoadInstance<GameObject>("HintOld").GetComponent<_HintOld>();
        hint.Text.text = msg;
        hint.SetOnShowCallback(delegate { });
        hint.SetDestroyCallback(h => Object.Destroy(h.gameObject));
        hint.Show();
    }
}
