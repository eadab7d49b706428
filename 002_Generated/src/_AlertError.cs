/*
 * Error dialog with a single button. Awake binds the child texts and the button and wires the
 * click. Chained setters store the text and the two callbacks the click runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 错误弹框（AlertError 预制体上的脚本）：错误正文、提示（如堆栈）和一个按钮。
/// 点击按钮：关闭弹框，调用 yes 回调，再调用“任意按钮”回调。
/// </summary>
public class _AlertError : MonoBehaviour
{
    public Text AlertText;
    [SerializeField]
    private Text _tipText;
    [SerializeField]
    private Button _btnYes;
    [SerializeField]
    private Text _textBtnYes;

    private Action _yesCallback;
    private Action _buttonClickCallback;

    void Awake()
    {
        // These lookups replace any inspector references, so the prefab needs Main/Text, Main/Tip,
        // Main/BtnYes and Main/BtnYes/Text, or Awake throws.
        AlertText = transform.Find("Main/Text").GetComponent<Text>();
        _tipText = transform.Find("Main/Tip").GetComponent<Text>();
        _btnYes = transform.Find("Main/BtnYes").GetComponent<Button>();
        _textBtnYes = transform.Find("Main/BtnYes/Text").GetComponent<Text>();
        _btnYes.onClick.AddListener(() =>
        {
            // Unity's Destroy takes effect at the end of the frame, so both callbacks still run
            // after Close in this handler.
            Close();
            if (_yesCallback != null)
            {
                _yesCallback();
            }
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
        });
    }

    public void SetText(string msg)
    {
        AlertText.text = msg;
    }

    /// <summary>
    /// 提示为空时隐藏提示文本
    /// </summary>
    public void SetTip(string tip)
    {
        _tipText.text = tip ?? string.Empty;
        _tipText.gameObject.SetActive(!string.IsNullOrEmpty(tip));
    }

    public _AlertError SetYesButonText(string text)
    {
        _textBtnYes.text = text;
        return this;
    }

    public _AlertError SetYesCallback(Action callback)
    {
        // Each setter replaces the previous callback instead of adding to it.
        _yesCallback = callback;
        return this;
    }

    public _AlertError SetButtonClickCallback(Action callback)
    {
        _buttonClickCallback = callback;
        return this;
    }

    public void Close()
    {
        // Unity's bool conversion skips an object that has already been destroyed.
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }
}
