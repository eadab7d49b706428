using UnityEngine;

/// <summary>
/// The launcher's floating text hint (_HintOld from prefab "HintOld"); when that can't be built,
/// the text is shown in an OK alert instead.
/// </summary>
public static class MessageManagerOld
{
    public static void Show(string msg)
    {
        GameObject go = null;
        try
        {
            go = ValriMex.LoadInstance<GameObject>("HintOld");
            _HintOld hint = go.GetComponent<_HintOld>();
            hint.Text.text = msg;
            hint.SetOnShowCallback(delegate { });
            hint.SetDestroyCallback(h => Object.Destroy(h.gameObject));
            hint.Show();
        }
        catch (System.Exception)
        {
            if (go != null) Object.Destroy(go);
            Alert.Ok(msg);
        }
    }
}
