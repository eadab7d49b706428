/*
 * Instantiates alert prefabs and parents each under a shared AlertRoot that survives scene loads,
 * setting each new alert's canvas sorting order one above the last child's so the newest draws on
 * top. Ok, Error, YesNo and Loading differ in prefab, in how the component is found and in the
 * text or price they set.
 */
using UnityEngine;
using System;

/// <summary>
/// 带背景的弹出框的根节点
/// </summary>
public static class _AlertWithPrompt
{
    /// <summary>
    /// 根节点
    /// </summary>
    private static Transform _root;

    public static void Destroy()
    {
        if (_root != null)
        {
            UnityEngine.Object.Destroy(_root.gameObject);
            // Cleared so the next alert builds a new root.
            _root = null;
        }
    }

    public static void DestroyAllAlerts()
    {
        if (_root != null)
        {
            // Object.Destroy takes effect at the end of the frame, so childCount stays the same
            // during the loop and every child is reached.
            for (int i = 0; i < _root.childCount; i++)
            {
                UnityEngine.Object.Destroy(_root.GetChild(i).gameObject);
            }
        }
    }

    private static void SetRootForParent(Transform t)
    {
        if (_root == null)
        {
            GameObject root = new GameObject("AlertRoot");
            _root = root.transform;

            UnityEngine.Object.DontDestroyOnLoad(root);
        }

        int count = _root.childCount;

        // The first alert keeps its prefab's sorting order; later ones take the last child's plus
        // one, e.g. 5 becomes 6. Both objects need a Canvas.
        if (count > 0)
        {
            var c = _root.GetChild(count - 1).GetComponent<Canvas>();

            var tc = t.GetComponent<Canvas>();

            tc.sortingOrder = c.sortingOrder + 1;
        }

        // Parented after reading the last child, so the new alert is not compared with itself.
        t.SetParent(_root);
    }

    /// <summary>
    /// 确定弹出框
    /// </summary>
    public static _AlertOk Ok(string msg)
    {
        var go = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("AlertOK"));

        _AlertOk alert = go.GetComponent("_AlertOk") as _AlertOk;

        if (alert != null)
        {
            alert.SetText(msg);
        }

        SetRootForParent(go.transform);

        return alert;
    }

    /// <summary>
    /// 确定弹出框
    /// </summary>
    public static _AlertOk Ok(string msg, params object[] args)
    {
        // The message is formatted first; placeholders beyond the given arguments make
        // string.Format throw FormatException.
        return Ok(string.Format(msg, args));
    }

    /// <summary>
    /// 弹出错误框
    /// </summary>
    public static _AlertError Error(string msg)
    {
        var go = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("AlertError"));

        _AlertError alert = go.GetComponent("_AlertError") as _AlertError;

        if (alert != null)
        {
            alert.SetText(msg);
        }

        SetRootForParent(go.transform);

        return alert;
    }


    /// <summary>
    /// Yes/No确认框
    /// </summary>
    public static _AlertYesNoWithPrompt YesNo(string msg, float price = 0, bool prompt = true)
    {
        var go = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("AlertYesNoWithPrompt"));

        // Adds the behaviour only when the prefab lacks it, so the lookup below finds one either
        // way.
        if (go.GetBehaviour<_AlertYesNoWithPrompt>() == null)
        {
            go.AddBehaviour<_AlertYesNoWithPrompt>();
        }

        _AlertYesNoWithPrompt alert = go.GetBehaviour<_AlertYesNoWithPrompt>();

        if (alert != null)
        {
            alert.SetText(msg);
            // The price prompt is set only when price is above 0 and prompt is true.
            if (price > 0)
            {
                if (prompt)
                {
                    alert.SetPrompt(price, prompt);
                }
            }
        }

        SetRootForParent(go.transform);

        return alert;
    }

    /// <summary>
    /// 弹出读条标志，显示出来之后，只能手动隐藏！
    /// </summary>
    public static _AlertLoading Loading(string msg)
    {
        var go = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("AlertLoading"));

        SetRootForParent(go.transform);

        _AlertLoading alert = go.GetComponent<_AlertLoading>();
        alert.SetText(msg);
        return alert;
    }
}
