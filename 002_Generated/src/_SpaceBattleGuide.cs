/*
 * Shows a two-page guide panel that starts hidden. Awake finds the close button and the name text
 * by path, wires Close and deactivates the object. InitParams stores the callbacks and the player
 * name. OnShow activates the panel, shows only the matching page child and calls the show
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 国战演示（PFB_SpaceBattleGuide）：OnShow(page) 显示第 page 页（子节点 Page1、Page2…）并调用 onShow，
/// 关闭按钮隐藏演示并调用 onHide。玩家名显示在 Name 文本上。
/// </summary>
public class _SpaceBattleGuide : MonoBehaviour
{
    private Action _onShow;
    private Action _onHide;

    private Button _btnClose;
    private Text _textName;

    void Awake()
    {
        _btnClose = transform.Find("BtnClose").GetComponent<Button>();
        _textName = transform.Find("Name").GetComponent<Text>();
        _btnClose.onClick.AddListener(Close);
        gameObject.SetActive(false);
    }

    public void InitParams(Action onShow, Action onHide, int state, string playerName)
    {
        _onShow = onShow;
        _onHide = onHide;
        _textName.text = playerName;
    }

    public void OnShow(int page)
    {
        gameObject.SetActive(true);
        // Only Page1 and Page2 are checked, so a page of 0 or 3 leaves both hidden; a missing Page
        // child throws.
        for (int i = 1; i <= 2; i++)
        {
            transform.Find("Page" + i).gameObject.SetActive(i == page);
        }
        if (_onShow != null)
        {
            _onShow();
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (_onHide != null)
        {
            _onHide();
        }
    }
}
