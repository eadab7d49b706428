/*
 * Marks a building as clickable with two prefabs, a click marker and an arrow, both parented to
 * the building. Both are counter-scaled against the building's world scale, lifted above its
 * BoxCollider when one exists, and put on layer 10. ShowEffect and HideEffect toggle both
 * together.
 */
using UnityEngine;

public enum EffectClickablePos
{
    One,
    Two,
    Three,
    Four
}

public class EffectClickableBuilding : IEffectLayer, IEffectOnOff, IEffectScaleBuilding
{
    static string path1 = "PFB_General_click";
    static string path2 = "PFB_science_arrow";

    GameObject _effect1;
    GameObject _effect2;
    Transform _parent;
    public EffectClickableBuilding(Transform parent)
    {
        _parent = parent;
        var res = AssetBundleLoader.Load<GameObject>(path1);
        var effect = GameObject.Instantiate(res);
        _effect1 = effect;
        _effect1.transform.SetParent(parent);
        _effect1.transform.localPosition = Vector3.zero;
        // The fixed tilt is added to the parent's world Euler angles. The arrow below uses the
        // same tilt plus a 90 degree z roll.
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(35, -35, 0) + parent.rotation.eulerAngles);
        _effect1.SetActive(true);

        res = AssetBundleLoader.Load<GameObject>(path2);
        effect = GameObject.Instantiate(res);
        _effect2 = effect;
        _effect2.transform.SetParent(parent);
        _effect2.transform.localPosition = Vector3.zero;
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(35, -35, 90) + parent.rotation.eulerAngles);
        _effect2.SetActive(true);

        // OnScale must run after both instances exist. Its factor turns world-space collider
        // heights into local offsets.
        Vector3 transScale = OnScale();
        BoxCollider bc = parent.GetComponent<BoxCollider>();
        if (bc != null)
        {
            float posY = bc.bounds.size.y;
            // The marker sits at half the collider's world height and the arrow 10 units above
            // that, both times the factor. A height of 20 with factor 2 gives 20 and 40.
            _effect1.transform.localPosition = new Vector3(0, posY / 2 * transScale.y, 0);
            _effect2.transform.localPosition = new Vector3(0, (posY / 2 + 10) * transScale.y, 0);
        }
        OnLayer(10);
    }

    /// <summary>
    /// Uses lossyScale, so the whole parent chain is cancelled. A parent world scale of 0.5 gives
    /// factor 2 and local scale 0.14.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 transScale = Vector3.one;
        Vector3 parentScale = _parent.transform.lossyScale;
        float scale = 1 / parentScale.x;
        transScale.x = scale;
        transScale.y = scale;
        transScale.z = scale;
        _effect1.transform.localScale = transScale * 0.07f;
        _effect2.transform.localScale = transScale * 0.07f;
        return transScale;
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (var tran in _effect1.GetComponentsInChildren<Transform>())
        {
            tran.gameObject.layer = _effect1.layer;
        }
        _effect2.layer = layer;
        foreach (var tran in _effect2.GetComponentsInChildren<Transform>())
        {
            tran.gameObject.layer = _effect2.layer;
        }
    }

    public void ShowEffect()
    {
        _effect1.SetActive(true);
        _effect2.SetActive(true);
    }

    public void HideEffect()
    {
        _effect1.SetActive(false);
        _effect2.SetActive(false);
    }
}
