/*
 * Base for all dialogs. Awake reads the common close, recharge and help buttons, the scale root
 * and the canvas from the ObjectGroup and wires their handlers, and DoCreate then runs the
 * subclass OnCreate. Close either hides at once (full-screen dialogs or no ScaleRoot) or plays a
 * flash effect and a scale-down sequence with input blocked. Both paths end by hiding the object,
 * raising EventClose and calling OnClose, in that order. Virtual queries report full-screen, scene
 * hiding, background blur and CloseAll behaviour for subclasses to override.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 文件名    ：Dialog.cs
/// 创建日期  ：2015年12月24日
/// 文件功能  ：对话框基类
///  Dialog.SetVisble 此函数的调用方式容易导致Dialog中Awake在其它Dialog之后被调用、导致出错
/// </summary>
public abstract class Dialog : JDBehaviour
{
    //Canvas可见性管理
    protected ObjectGroup UI;

    public Button BtnClose;
    public Button BtnRecharge;
    public Button BtnHelp;
    public Transform ScaleRoot;
    private Canvas _canvas;

    public Canvas Canvas { get; private set; }

    public bool IsShowing { get; set; }

    public string Name { get; set; }
    public Action<Dialog> EventClose;

    protected HelpType helpType;

    protected bool Dirty = true;

    protected float DialogCloseScaleTime = 0.3f;
    protected float DialogCloseHideTime = 0.3f;

    // 对话框关闭Tween动画
    private Sequence _closeTween;

    //------------------------------------------
    protected abstract void InitRef();

    public override void Awake()
    {
        UI = GetComponent<ObjectGroup>();
        // InitRef runs before the named lookups, so subclasses cannot rely on BtnClose or Canvas
        // inside it.
        InitRef();

        if (UI != null)
        {
            _canvas = UI.Get<Canvas>("__Canvas");

            BtnClose = UI.Get<Button>("__BtnClose");
            BtnRecharge = UI.Get<Button>("__BtnRecharge");
            BtnHelp = UI.Get<Button>("__BtnHelp");
            ScaleRoot = UI.Get<Transform>("__ScaleRoot");
        }

        // The canvas named __Canvas wins; otherwise the first Canvas among the children is used.
        if (_canvas != null)
        {
            Canvas = _canvas;
        }
        else
        {
            Canvas = GetComponentInChildren<Canvas>();
        }

        //初始化回调
        BtnClose.onClick.AddListener(Close);

        //V 充值按钮显示钻石数量
        if (BtnRecharge)
        {
            BtnRecharge.onClick.AddListener(() =>
            {
                DialogManager.Show<_D_Pay>().OnShow(0);
            });
            Text money = BtnRecharge.GetComponentInChildren<Text>();
            // The label starts at the current ugold and is rewritten on every UpdateGold event. It
            // is skipped when there is no label or no player yet.
            if (money && Uinfo.Instance.Player != null)
            {
                money.text = "" + Uinfo.Instance.Player.Info.ugold;
                EventCenter.Instance.UpdateGold.AddListener(() =>
                {
                    money.text = "" + Uinfo.Instance.Player.Info.ugold;
                });
            }
        }

        //---------------------- 帮助
        if (BtnHelp)
        {
            BtnHelp.onClick.AddListener(() =>
            {
                // A dialog that leaves helpType at None shows nothing on help clicks.
                if (HelpType.None != helpType)
                {
                    DialogManager.Show<_D_Top_HelpDesc>().OnShow(helpType, null);
                }
            });
        }
    }

    public void DoCreate()
    {
        OnCreate();
    }

    public abstract bool IsFullScreen();

    protected abstract void OnCreate();

    /// <summary>
    /// 关闭对话框之前如果发现Dialog仍在进行关闭动画，终止动画
    /// </summary>
    public void ResetScaleRoot()
    {
        // DOTween's Kill(true) completes the sequence before killing it, so the OnComplete cleanup
        // in Close still hides the dialog, restores the scale and re-enables input.
        if (_closeTween != null)
        {
            _closeTween.Kill(true);
            _closeTween = null;
        }
    }

    /// <summary>
    /// 在Dialogs.CloseAll里调用
    /// </summary>
    public virtual void CloseWithNoEffect()
    {
        // Same order as Close but without sound or animation: mark hidden, deactivate, raise
        // EventClose, then call OnClose.
        IsShowing = false;
        SetVisible(false);
        if (EventClose != null)
        {
            EventClose(this);
        }
        OnClose();
    }

    //关闭对话框的特效从UI根GameObject的位置开始
    public virtual void Close()
    {
        IsShowing = false;
        if (IsFullScreen() || ScaleRoot == null)
        {
            Game.Instance.AudioManager.PlaySound(AudioType.FX, FX_AUDIO.RELEASE_171);
            SetVisible(false);
            if (EventClose != null)
            {
                EventClose(this);
            }
            OnClose();
            return;
        }

        Game.Instance.AudioManager.PlaySound(AudioType.FX, FX_AUDIO.RELEASE_SLIP_1);
        GameObject effect = AddCloseFlashEffect();
        // Input stays off for the whole animation and is restored only in OnComplete.
        CloseInputEvent();
        _closeTween = DOTween.Sequence();
        // The starting scale is saved so OnComplete can restore it after Y is scaled to 0, ready
        // for the next show.
        Vector3 scale = ScaleRoot.localScale;
        Tweener scaleTween = ScaleRoot.DOScaleY(0f, DialogCloseScaleTime).SetEase(Ease.OutQuart);
        // A value-less tween that serves only as a DialogCloseHideTime pause after the scale-down.
        // With the defaults the sequence lasts 0.3 + 0.3 = 0.6 seconds.
        Tweener hideTween = DOTween.To(() => { return 1; }, value => { }, 1, DialogCloseHideTime);
        _closeTween.Append(scaleTween).Append(hideTween).OnComplete(() =>
        {
            effect.SetActive(false);
            SetVisible(false);
            if (EventClose != null)
            {
                EventClose(this);
            }

            //恢复scale准备下次用
            ScaleRoot.localScale = scale;

            OnClose();

            ResumeInputEvent();
        });
    }


    protected void CloseInputEvent()
    {
        // The EventSystem and its input modules are cached and fetched again only when the current
        // EventSystem changes.
        if (_eventSystem == null || _eventSystem != EventSystem.current)
        {
            _eventSystem = EventSystem.current.transform.GetComponent<EventSystem>();

            _baseInputModule = _eventSystem.gameObject.GetComponents<BaseInputModule>();
        }

        BaseInputModule[] modules = _baseInputModule as BaseInputModule[];

        foreach (BaseInputModule module in modules)
        {
            module.enabled = false;
        }
        _eventSystem.enabled = false;
        _eventSystem.enabled = true;


    }

    protected void ResumeInputEvent()
    {
        // Uses the modules cached by CloseInputEvent, so it must follow a CloseInputEvent call.
        BaseInputModule[] modules = _baseInputModule as BaseInputModule[];

        foreach (BaseInputModule module in modules)
        {
            module.enabled = true;
        }
    }
    private EventSystem _eventSystem;
    private BaseInputModule[] _baseInputModule;

    private GameObject _closeEffect;

    private GameObject AddCloseFlashEffect()
    {
        // The flash effect object is created once per dialog and reactivated on later closes;
        // OnComplete deactivates it.
        GameObject closeEff = _closeEffect;
        if (closeEff != null)
        {
            closeEff.SetActive(true);
        }
        else
        {
            closeEff = new TopDialogCloseEffect(transform).GetObject();
            _closeEffect = closeEff;
        }
        return closeEff;
    }

    protected virtual void OnClose()
    {
    }

    public virtual void OnChangeCanvasSortingOrder(int zorder)
    {
    }


    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    public virtual bool IsScreenSpaceCameraMode()
    {
        return true;
    }

    /// <summary>
    /// 对话框打开后是否隐藏场景：默认隐藏、如果隐藏则主菜单隐藏
    /// </summary>
    public virtual bool ShouldHideScene()
    {
        return true;
    }

    /// <summary>
    /// 对话框打开后是否模糊化背景:默认模糊化（全屏对话框除外）、如果是则为上一个对话框的复制图片
    /// </summary>
    public virtual bool NeedBlurBackground()
    {
        // 全屏对话框不模糊，其它对话框模糊
        if (IsFullScreen())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 使用CloseAll关闭对话框时，是否跳过此对话框 经商议 只有 登录界面对话框 战斗界面 和升级提示 需要
    /// </summary>
    public virtual bool SkipWhenCloseAll()
    {
        return false;
    }

    /// <summary>
    /// With the default NeedBlurBackground, which is the negation of IsFullScreen, this is true for
    /// every dialog. Only an override of NeedBlurBackground can make it false.
    /// </summary>
    public bool IfHideBelow()
    {
        return IsFullScreen() || NeedBlurBackground();
    }

    protected T Find<T>(string path) where T : UnityEngine.Object
    {
        return transform.Find<T>(path);
    }

    protected Transform Find(string path)
    {
        return transform.Find(path);
    }

    protected Button FindButton(string path)
    {
        return transform.FindButton(path);
    }

    protected Text FindText(string path)
    {
        return transform.FindText(path);
    }
}
