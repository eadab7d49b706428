/*
 * Shows a Yes/No confirm popup that callers configure with chained setters, each returning this.
 * Awake finds the text and both buttons with their labels by fixed child paths and attaches the
 * click handlers once. The handlers read the callback fields at click time, so each click uses
 * whichever callback was set last.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/No 确认框（AlertYesNo 预制体上的脚本）。
/// No 先关闭再回调；Yes 不关闭，需要关闭时由 yes 回调自己调用 Close。
/// </summary>
public class _AlertYesNo : MonoBehaviour
{
    [Tooltip("alert内容文本")]
    public Text AlertText;
    [SerializeField]
    private Button _btnYes;
    [SerializeField]
    private Text _textBtnYes;
    [SerializeField]
    private Button _btnNo;
    [SerializeField]
    private Text _textBtnNo;

    private Action _yesCallback;
    private Action _noCallback;

    void Awake()
    {
        AlertText = transform.Find("Main/Text").GetComponent<Text>();
        _btnYes = transform.Find("Main/Button/BtnYes").GetComponent<Button>();
        _textBtnYes = transform.Find("Main/Button/BtnYes/Text").GetComponent<Text>();
        _btnNo = transform.Find("Main/Button/BtnNo").GetComponent<Button>();
        _textBtnNo = transform.Find("Main/Button/BtnNo/Text").GetComponent<Text>();

        _btnNo.onClick.AddListener(() =>
        {
            // Destroy is deferred to the end of the frame, so the No callback below still runs
            // after this.
            Close();
            if (_noCallback != null)
            {
                _noCallback();
            }
        });
        // With no Yes callback set, clicking Yes does nothing and the popup stays on screen.
        _btnYes.onClick.AddListener(() =>
        {
            if (_yesCallback != null)
            {
                _yesCallback();
            }
        });
    }

    public void SetText(string msg)
    {
        AlertText.text = msg;
    }

    public _AlertYesNo SetYesButonText(string text)
    {
        _textBtnYes.text = text;
        return this;
    }

    public _AlertYesNo SetNoButonText(string text)
    {
        _textBtnNo.text = text;
        return this;
    }

    public _AlertYesNo SetYesCallback(Action callback)
    {
        _yesCallback = callback;
        return this;
    }

    public _AlertYesNo SetNoCallback(Action callback)
    {
        _noCallback = callback;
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
