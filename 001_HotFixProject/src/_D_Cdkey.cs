/*
 * Dialog for redeeming a code: the typed or pasted text is sent through getCdkeyGift, and the
 * reward string that comes back is added to the inventory and shown as rewards.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class _D_Cdkey : Dialog {
    private Button _btnConfirm;
    private Button _btnPaste;
    private InputField _inputField;

    public override bool IsFullScreen() {
        return false;
    }

    protected override void InitRef() {
        _btnConfirm = UI.Button("Btn_Confirm");
        _btnPaste = UI.Button("Btn_Paste");
        _inputField = UI.Get<InputField>("Input_Field");
    }
    protected override void OnCreate() {
        _btnConfirm.onClick.AddListener(() => {
            // The text is sent as it is, empty included.
            var cdkey = _inputField.text;
            Rpc.Send<string>("getCdkeyGift", Json.ToJsonString(cdkey), (data) => {
                Uinfo.Instance.AddItem(data, true, false);
                MessageManager.ShowRewards(data);
            });
        });
        // Returning char 0 drops the keystroke, so surrogate characters cannot be typed.
        _inputField.onValidateInput += (text, charIndex, addedChar) => {
            return char.GetUnicodeCategory(addedChar) == UnicodeCategory.Surrogate ? (char)0 : (addedChar);
        };
        _btnPaste.onClick.AddListener(() => {
            var copyText = PlatformSdk.GetInstance().GetClipBoardString();
            // An empty clipboard leaves the current text untouched.
            if (!String.IsNullOrEmpty(copyText)) {
                _inputField.text = copyText;
            }
        });
    }
    public void OnShow() {
        _inputField.text = "";
    }
}
