/*
 * Spawns the unlock burst prefab under the given button transform, centred at unit scale, adds
 * sorting-order handling, shows it and has the shared scheduler destroy it after one second.
 */
using UnityEngine;

/// <summary>
/// One-shot burst on a main-menu button that has just been unlocked; removes itself after 1 second.
/// </summary>
public class MainMenuBtnUnlockEffect : IEffectAutoDestory, IEffectCanvas
{
    const string path = "PFB_button_unlock_01";
    GameObject _effect;

    public MainMenuBtnUnlockEffect(Transform parent)
    {
        _effect = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(path));
        _effect.transform.SetParent(parent);
        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;
        OnCanvas();
        _effect.SetActive(true);
        AutoDestory(1);
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }

    public void AutoDestory(float delay)
    {
        _Scheduler.Instance.PerformWithDelay(delay, () =>
        {
            // Unity reports a destroyed object as null, so this skips the effect if its parent was
            // destroyed before the delay ran out.
            if (_effect != null)
                GameObject.Destroy(_effect);
        });
    }
}
