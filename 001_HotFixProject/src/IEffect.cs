/*
 * Five small optional effect interfaces: show and hide, AutoDestory with a float delay, layer
 * assignment, a canvas hook, and a scale returned as a Vector3.
 */
using UnityEngine;

internal interface IEffectOnOff
{
    void ShowEffect();
    void HideEffect();
}

internal interface IEffectAutoDestory
{
    void AutoDestory(float delay);
}

internal interface IEffectLayer
{
    void OnLayer(int layer);
}

internal interface IEffectCanvas
{
    void OnCanvas();
}

internal interface IEffectScaleBuilding
{
    Vector3 OnScale();
}
