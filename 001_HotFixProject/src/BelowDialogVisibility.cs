using System;
using UnityEngine;

/// <summary>
/// Keeps an object that lies below the dialogs (main menu, server time, activity entry) hidden
/// while a full-screen dialog is open, or while the current scene is not one of the given scenes
/// (no scenes given: any scene). SetActive sets what the owner wants; the object shows only when
/// that is true and nothing above hides it.
/// </summary>
public class BelowDialogVisibility : JDBehaviour
{
    private string[] _scenes = new string[0];
    private bool _wanted = true;

    public static BelowDialogVisibility Create(GameObject go, params string[] scenes)
    {
        var b = go.AddBehaviour<BelowDialogVisibility>();
        b._scenes = scenes ?? new string[0];
        b.Refresh();
        return b;
    }

    public override void Awake()
    {
        EventCenter.Instance.DialogShow.AddListener(OnDialog);
        EventCenter.Instance.DialogClose.AddListener(OnDialog);
        EventCenter.Instance.SceneSwitch.AddListener(OnSceneSwitch);
    }

    public void SetActive(bool active)
    {
        _wanted = active;
        Refresh();
    }

    private void OnDialog(Dialog dialog)
    {
        Refresh();
    }

    private void OnSceneSwitch(string from, string to)
    {
        Refresh(to);
    }

    private void Refresh(string scene = null)
    {
        if (!gameObject)
        {
            // The object is gone: stop listening.
            EventCenter.Instance.DialogShow.RemoveListener(OnDialog);
            EventCenter.Instance.DialogClose.RemoveListener(OnDialog);
            EventCenter.Instance.SceneSwitch.RemoveListener(OnSceneSwitch);
            return;
        }
        if (scene == null && _GameSceneManager.Instance != null && _GameSceneManager.Instance.CurrentScene != null)
        {
            scene = _GameSceneManager.Instance.CurrentScene.Name;
        }
        bool inScene = _scenes.Length == 0 || scene == null || Array.IndexOf(_scenes, scene) >= 0;
        gameObject.SetActive(_wanted && inScene && !DialogManager.HasFullScreenDialogShow());
    }
}
