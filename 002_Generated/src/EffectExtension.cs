using UnityEngine;

/// <summary>
/// GameObject helpers for effects and models (used by the launcher and the game).
/// </summary>
public static class EffectExtension
{
    // sets the layer of the object and of everything under it
    public static void SetLayerToChildren(this GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetLayerToChildren(layer);
        }
    }
}
