/*
 * EffectManageable registers every instance with EffectManager from its constructor, and
 * unregisters it once DefaultCheck finds the parent destroyed. RectBtnEffect builds on it by
 * placing a pointer prefab under a UI button and keeping its sort order via EffectOrderUtil. On
 * show it hooks the button, so the first click after showing runs a one-shot callback.
 */
using System;
using UnityEngine;

/// <summary>
/// 普通特效管理类
/// </summary>
public class EffectManageable
{
    /// <summary>
    /// 特效的支持父类
    /// </summary>
    public Transform Parent { get; protected set; }
    /// <summary>
    /// 特效Tag
    /// </summary>
    public int Tag { get; protected set; }
    public EffectManageable(Transform parent, int tag)
    {
        Parent = parent;
        Tag = tag;
        // AddToList is virtual and called from the base constructor. An override therefore runs
        // before the subclass constructor body, while the subclass fields are still unset.
        AddToList();
    }

    protected virtual void AddToList()
    {
        EffectManager.OnCreate(this);
    }
    protected virtual void RemoveFromList()
    {
        EffectManager.OnRemove(this);
    }
    public virtual bool DefaultCheck()
    {
        // Unity's null check also catches a destroyed parent. Such effects then drop out of the
        // manager, and callers skip their work.
        if (Parent == null)
        {
            RemoveFromList();
            return false;
        }
        return true;
    }
}

/// <summary>
/// 按钮指示的特效提示
/// </summary>
public class RectBtnEffect : EffectManageable, IEffectOnOff, IEffectLayer, IEffectCanvas
{
    const string _path = "PFB_direct_point_01";
    GameObject _effect;
    /// <summary>
    /// 按钮点击之后的回调处理时间
    /// </summary>
    System.Action _onClicked;
    public RectBtnEffect(Transform parent, int layer, int iconTag)
        : base(parent, iconTag)
    {
        GameObject res = AssetBundleLoader.Load<GameObject>(_path);
        _effect = GameObject.Instantiate(res);
        OnLayer(layer);
        OnCanvas();

        _effect.transform.SetParent(parent);
        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;
        ShowEffect();
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (var t in _effect.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = _effect.layer;
        }
    }

    public void OnCanvas()
    {
        //脱离了canvas无法设置order
        _effect.AddComponent<EffectOrderUtil>();
    }



    public void ShowEffect()
    {
        if (!DefaultCheck())
        {
            return;
        }
        _effect.SetActive(true);

        UnityEngine.UI.Button btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        if (btn != null)
        {
            // Removing before adding keeps repeated ShowEffect calls from stacking duplicate
            // listeners.
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }
    }

    void OnClick()
    {
        UnityEngine.UI.Button btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();     //if being clicked
        // The listener unhooks itself, so a click only reaches OnClick again after the next
        // ShowEffect.
        btn.onClick.RemoveListener(OnClick);

        if (_onClicked != null)      //call call back function
        {
            _onClicked();
            _onClicked = null;      //call once only
        }
    }

    public void HideEffect()
    {
        if (!DefaultCheck())
        {
            return;
        }
        _effect.SetActive(false);
    }

    public void SetClickCallback(System.Action onClicked)
    {
        _onClicked = onClicked;       //set call back function
    }
}
