/*
 * Shows a one-button alert. Awake finds the text, the button and the button label by fixed paths
 * under Main, then hooks the click once. Callers set the text, the label and the callback; the two
 * setters return this so they can be chained. A click removes the popup and then runs whichever
 * callback was set last.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 确定弹出框（AlertOK 预制体上的脚本）。点击按钮先关闭弹框，再调用回调。
/// </summary>
public class _AlertOk : MonoBehaviour
{
    public Text AlertText;
    [SerializeField]
    private Button _btnOk;
    [SerializeField]
    private Text _textBtnOk;

    private Action _callback;

    void Awake()
    {
        AlertText = transform.Find("Main/Text").GetComponent<Text>();
        _btnOk = transform.Find("Main/BtnOk").GetComponent<Button>();
        _textBtnOk = transform.Find("Main/BtnOk/Text").GetComponent<Text>();
        _btnOk.onClick.AddListener(OnClickOk);
    }

    void OnClickOk()
    {
        // Destroy only takes effect at the end of the frame, so the callback still runs in full
        // after Close.
        Close();
        if (_callback != null)
        {
            _callback();
        }
    }

    public void SetText(string msg)
    {
        AlertText.text = msg;
    }

    public _AlertOk SetButtonText(string text)
    {
        _textBtnOk.text = text;
        return this;
    }

    public _AlertOk SetCallback(Action callback)
    {
        _callback = callback;
        return this;
    }

    public void Close()
    {
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }
}
