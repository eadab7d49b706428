/*
 * Keeps one instance per dialog class and a stack of shown dialogs, whose order sets each dialog's
 * canvas sorting order. Show<T> takes the cached instance from GetInstanceOfDialog or builds one
 * in Create, then DoShow moves it to the top of the stack and renumbers every shown dialog.
 * CloseDialog calls Dialog.Close, and the dialog's EventClose, subscribed in Create, reaches
 * OnDialogClosed, which drops it from the stack and renumbers the rest. Showing and closing both
 * broadcast on EventCenter and MainEventCenter. Destroy empties both the cache and the stack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens, tracks and closes dialogs. A dialog type T is made once from the prefab named after the
/// class (AssetBundleLoader: bundle or Resources), with GameObject.AddBehaviour&lt;T&gt;() (runs Awake) and then
/// DoCreate; later Show&lt;T&gt;() calls reuse it. Shown dialogs form a stack: the newest one draws on top.
/// </summary>
public static class DialogManager
{
    /// <summary>
    /// The dialog at stack index i gets order 100 + 10 * i, so the bottom dialog gets 100 and the
    /// third gets 120.
    /// </summary>
    private const int BaseSortingOrder = 100;
    private const int SortingOrderStep = 10;

    /// <summary>
    /// A dialog stays in this cache while hidden, so a later Show&lt;T&gt; reuses it instead of
    /// instantiating the prefab again.
    /// </summary>
    private static readonly Dictionary<Type, Dialog> _dialogs = new Dictionary<Type, Dialog>();
    /// <summary>
    /// Shown dialogs, from bottom to top; each dialog's index here is what UpdateSortingOrders
    /// turns into its sorting order.
    /// </summary>
    private static readonly List<Dialog> _shown = new List<Dialog>();

    private static GameObject _root;
    private static Camera _camera;

    /// <summary>
    /// Made on first use and kept across scene loads by DontDestroyOnLoad, so dialogs parented to
    /// it outlive scene changes.
    /// </summary>
    private static Transform Root
    {
        get
        {
            if (_root == null)
            {
                _root = new GameObject("Dialogs");
                UnityEngine.Object.DontDestroyOnLoad(_root);
            }
            return _root.transform;
        }
    }

    public static Camera GetDialogCamera()
    {
        if (_camera == null)
        {
            // The camera clears only depth and has depth 10, so it draws over cameras of lower
            // depth without wiping their image.
            var go = new GameObject("DialogCamera");
            go.transform.SetParent(Root, false);
            _camera = go.AddComponent<Camera>();
            _camera.clearFlags = CameraClearFlags.Depth;
            _camera.depth = 10;
        }
        return _camera;
    }

    public static T Show<T>() where T : Dialog, new()
    {
        T dialog = GetInstanceOfDialog<T>();
        if (dialog == null)
        {
            dialog = Create<T>();
        }
        DoShow(dialog);
        return dialog;
    }

    private static T Create<T>() where T : Dialog, new()
    {
        string name = typeof(T).Name;
        GameObject prefab = AssetBundleLoader.Load<GameObject>(name);
        if (prefab == null)
        {
            throw new Exception("dialog prefab not found: " + name);
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab, Root, false);
        go.name = name;
        // made active, as the prefab is saved: Awake and OnCreate see the dialog's objects (e.g. buttons collected from its children); hidden until shown
        T dialog = go.AddBehaviour<T>();
        dialog.Name = name;
        dialog.EventClose += OnDialogClosed;
        _dialogs[typeof(T)] = dialog;
        dialog.DoCreate();
        go.SetActive(false);
        return dialog;
    }

    private static void DoShow(Dialog dialog)
    {
        dialog.ResetScaleRoot();
        // Removing before adding moves a dialog that is already shown to the top instead of
        // listing it twice.
        _shown.Remove(dialog);
        _shown.Add(dialog);
        dialog.IsShowing = true;
        dialog.gameObject.transform.SetAsLastSibling();
        dialog.SetVisible(true);
        UpdateSortingOrders();
        EventCenter.Instance.DialogShow.Broadcast(dialog);
        MainEventCenter.Instance.DialogShow.Broadcast();
    }

    private static void UpdateSortingOrders()
    {
        for (int i = 0; i < _shown.Count; i++)
        {
            Dialog d = _shown[i];
            int order = BaseSortingOrder + i * SortingOrderStep;
            Canvas canvas = d.Canvas;
            if (canvas != null)
            {
                // Dialogs that ask for screen space camera mode get switched to it and bound to
                // the shared dialog camera each time the orders are renumbered.
                if (d.IsScreenSpaceCameraMode())
                {
                    canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    canvas.worldCamera = GetDialogCamera();
                }
                canvas.sortingOrder = order;
            }
            d.OnChangeCanvasSortingOrder(order);
        }
    }

    // Dialog.EventClose: the dialog is hidden now
    private static void OnDialogClosed(Dialog dialog)
    {
        dialog.IsShowing = false;
        // Remove returns false when the dialog was not in the stack; renumbering is skipped then,
        // but the close events still go out.
        if (_shown.Remove(dialog))
        {
            UpdateSortingOrders();
        }
        EventCenter.Instance.DialogClose.Broadcast(dialog);
        MainEventCenter.Instance.DialogClose.Broadcast();
    }

    public static T GetInstanceOfDialog<T>() where T : Dialog
    {
        Dialog dialog;
        if (_dialogs.TryGetValue(typeof(T), out dialog))
        {
            // Unity's overloaded equality makes a destroyed GameObject compare equal to null;
            // dropping the stale entry lets Show<T> build a new instance.
            if (dialog.gameObject == null)
            {
                // destroyed with its scene or by hand
                _dialogs.Remove(typeof(T));
                _shown.Remove(dialog);
                return null;
            }
            return (T)dialog;
        }
        return null;
    }

    /// <summary>
    /// name: the dialog's class name.
    /// </summary>
    public static bool IsDialogShown(string name)
    {
        foreach (Dialog d in _shown)
        {
            // Name is set to typeof(T).Name in Create, which is why the class name is the value to
            // pass.
            if (d.Name == name && d.IsShowing)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasFullScreenDialogShow()
    {
        foreach (Dialog d in _shown)
        {
            if (d.IsShowing && d.IsFullScreen())
            {
                return true;
            }
        }
        return false;
    }

    public static void CloseDialog<T>() where T : Dialog
    {
        T dialog = GetInstanceOfDialog<T>();
        if (dialog != null)
        {
            CloseDialog(dialog);
        }
    }

    public static void CloseDialog(Dialog dialog)
    {
        if (dialog != null && dialog.IsShowing)
        {
            dialog.Close();
        }
    }

    /// <summary>
    /// Closes every shown dialog at once (no close effect), except those that SkipWhenCloseAll.
    /// </summary>
    public static void CloseAllDialog()
    {
        // The loop runs over a copy, so changes to _shown while dialogs close do not break the
        // enumeration.
        foreach (Dialog d in _shown.ToArray())
        {
            if (d.IsShowing && !d.SkipWhenCloseAll())
            {
                d.ResetScaleRoot();
                d.CloseWithNoEffect();
            }
        }
    }

    public static void SetAllDialogsVisible(bool visible)
    {
        foreach (Dialog d in _shown)
        {
            if (d.IsShowing)
            {
                d.SetVisible(visible);
            }
        }
    }

    /// <summary>
    /// Logout: destroys every dialog.
    /// </summary>
    public static void Destroy()
    {
        // Objects already destroyed are skipped; after both collections are cleared, the next
        // Show<T> for any type builds a new instance.
        foreach (Dialog d in _dialogs.Values)
        {
            if (d.gameObject != null)
            {
                JDBehaviour.Destroy(d.gameObject);
            }
        }
        _dialogs.Clear();
        _shown.Clear();
    }
}
