/*
 * Shows a yes/no alert dialog with an optional prompt panel. Awake caches the dialog's parts by
 * path below its own transform and wires the buttons to the callback fields. Callers then
 * configure it through chained setters, each of which returns the dialog. SetText fills the
 * message and grows the panel to fit, and SetPrompt decides whether the prompt shows and moves the
 * text area. No and close destroy the dialog, while Yes runs its callbacks and leaves it open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class _AlertYesNoWithPrompt : JDBehaviour {
    [Tooltip("alert内容文本")]
    public Text AlertText;
    [SerializeField]
    public Canvas _canvas;
    [SerializeField]
    public Button _btnYes;
    [SerializeField]
    public Text _textBtnYes;
    [SerializeField]
    public Button _btnNo;
    [SerializeField]
    public Text _textBtnNo;
    [SerializeField]
    public Button _btnClose;
    [SerializeField]
    public RectTransform _bgRect;
    [SerializeField]
    public RectTransform _textRect;
    [SerializeField]
    public RectTransform _textBgRect;
    [SerializeField]
    public ScrollRect _scrollRect;
    [SerializeField]
    public RectTransform _content;

    [SerializeField]
    private GameObject _prompt;
    [SerializeField]
    private Button _btnPrompt;
    [SerializeField]
    private Button _btnCancelrompt;
    public Action _yesCallback;
    public float _maxTextHeight;
    public Action _noCallback;
    //  "无论点击是否确认，都会调触发此事件"
    public Action _buttonClickCallback;
    public static Action _openCallback;
    private int _code;
    public bool setPrompt;
    /// <summary>
    /// Destroys the dialog's whole GameObject; the check skips the call once the object is already
    /// destroyed.
    /// </summary>
    public void Close()
    {
        if (gameObject) {
            Destroy(gameObject);
        }
    }

    public void SetText(string msg)
    {
        // Resizing runs only when the text changes, but the scroll view returns to the top on
        // every call, since a normalized position of Vector2.up is the top.
        if (AlertText.text != msg) {
            AlertText.text = msg;
            Resize();
        }
        _scrollRect.normalizedPosition = Vector2.up;
    }

    /// <summary>
    /// Sets the text and content heights to the text's preferred height. The outer panel and text
    /// background grow by the shortfall plus 40 padding, capped at _maxTextHeight, and never
    /// shrink. Example: preferred height 300, background 200 and cap 880 give delta 300 - 200 + 40
    /// = 140, so both grow by 140 and the background becomes 340.
    /// </summary>
    protected void Resize()
    {
        var rect = _textRect.sizeDelta;
        rect.y = AlertText.preferredHeight;
        _textRect.sizeDelta = rect;

        var contentRect = _content.sizeDelta;
        contentRect.y = rect.y;
        _content.sizeDelta = contentRect;

        var bgRect = _textBgRect.sizeDelta;
        var delta = Mathf.Min(rect.y, _maxTextHeight) - bgRect.y + 40 /*padding*/;
        if (delta > 0) {
            var size = _bgRect.sizeDelta;
            size.y += delta;
            _bgRect.sizeDelta = size;

            bgRect.y += delta;
            _textBgRect.sizeDelta = bgRect;
        }
    }
    /// <summary>
    /// Shows the prompt panel only when price is above zero and getValue is true, moving the text
    /// area to y 48. Otherwise the panel is hidden and the text area sits at 24.
    /// </summary>
    public _AlertYesNoWithPrompt SetPrompt(float price, bool getValue = true)
    {
        setPrompt = true;
        if (price > 0 && getValue != false)
        {
            _prompt.gameObject.SetActive(true);
            SetPos(true);
        }
        else
        {
            _prompt.gameObject.SetActive(false);
            SetPos(false);
        }
        return this;
    }
    public _AlertYesNoWithPrompt SetYesCallbackWithPrompt(Action callback)
    {
        _yesCallback = callback;
        return this;
    }

    public _AlertYesNoWithPrompt SetButtonClickCallbackWithPrompt(Action callback)
    {
        _buttonClickCallback = callback;
        return this;
    }
    public _AlertYesNoWithPrompt SetNoCallbackWithPrompt(Action callback)
    {
        _noCallback = callback;
        return this;
    }
    public void SetPos(bool prompt)
    {
        float pos = prompt ? 48 : 24;
        _textBgRect.localPosition = new Vector3(0, pos, 0);
    }
    public override void Awake()
    {
        AlertText = transform.Find<Text>("Main/Scroll View/Viewport/Content/Text");
        _canvas = transform.GetComponent<Canvas>();
        _btnYes = transform.Find<Button>("Main/Button/BtnYes");
        _textBtnYes = transform.Find<Text>("Main/Button/BtnYes/Text");
        _btnClose = transform.Find<Button>("Main/CloseBtn");
        _btnNo = transform.Find<Button>("Main/Button/BtnNo");
        _textBtnNo = transform.Find<Text>("Main/Button/BtnNo/Text");
        _bgRect = transform.Find<RectTransform>("Main");
        _textRect = transform.Find<RectTransform>("Main/Scroll View/Viewport/Content/Text");
        _textBgRect = transform.Find<RectTransform>("Main/Scroll View");
        _scrollRect = transform.Find<ScrollRect>("Main/Scroll View");
        _content = transform.Find<RectTransform>("Main/Scroll View/Viewport/Content");
        _prompt = transform.Find("Main/Prompt").gameObject;
        _btnPrompt = transform.Find<Button>("Main/Prompt/ButtonYes");
        _btnCancelrompt = transform.Find<Button>("Main/Prompt/ButtonNo");
        _noCallback = null;
        _yesCallback = null;
        _maxTextHeight = Screen.height - 200;
        _canvas.sortingOrder = 500;
        _prompt.gameObject.SetActive(false);

        // Close runs before the callbacks; Destroy only takes effect at the end of the frame, so
        // the callbacks still run.
        _btnNo.onClick.AddListener(() =>
        {   
            Close();
            if (_noCallback != null)
            {
                _noCallback();
            }
            if (_buttonClickCallback != null) {
                _buttonClickCallback();
            }
        });

        // Unlike No and the close button, Yes does not call Close, so the dialog stays up after
        // its callbacks run.
        _btnYes.onClick.AddListener(() =>
        {

            if (_yesCallback != null)
            {
                _yesCallback();
            }
            if (_buttonClickCallback != null) {
                _buttonClickCallback();
            }
        });
        _btnClose.onClick.AddListener(() =>
        {
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
            Close();
        });
        // The prompt's two buttons toggle each other: the first shows the cancel button and clears
        // setPrompt, and the cancel button hides itself and sets setPrompt again.
        _btnPrompt.onClick.AddListener(() =>
        {
            _btnCancelrompt.gameObject.SetActive(true);
            setPrompt = false;
        });
        _btnCancelrompt.onClick.AddListener(() =>
        {
            _btnCancelrompt.gameObject.SetActive(false);
            setPrompt = true;
        });
    }
    public _AlertYesNoWithPrompt SetYesButonTextwWithPrompt(string text)
    {
        _textBtnYes.text = text;
        return this;
    }
    public _AlertYesNoWithPrompt SetNoButonTextWithPrompt(string text)
    {
        _textBtnNo.text = text;
        return this;
    }
}
