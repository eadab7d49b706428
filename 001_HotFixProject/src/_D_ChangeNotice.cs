/*
 * Dialog for editing the player's state notice. OnShow stores a callback, prefills the current
 * state_desc, focuses the field and sets a slogan by ustate. The send button rejects empty text
 * locally and otherwise sends changeStateDesc while blocking touches. A reply whose first element
 * is 1 triggers a state refresh, a message, the callback and closing; any other reply shows its
 * second element as a translated alert.
 */
using LitJson;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class _D_ChangeNotice : Dialog {
    private Text _txtTitle;
    private Button _btnChange;
    private InputField _textNotice;
    private Text _txtRah;
    private Action _callback;

    protected override void InitRef() {
        _txtTitle = transform.Find<Text>("Title", true);
        _btnChange = transform.Find<Button>("Button/Btn_send", true);
        _textNotice = transform.Find<InputField>("InputField", true);
        _txtRah = transform.Find<Text>("Text", true);
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        // Returning char 0 drops surrogate characters as they are typed.
        _textNotice.onValidateInput += (text, charIndex, addedChar) => {
            return char.GetUnicodeCategory(addedChar) == UnicodeCategory.Surrogate ? (char)0 : (addedChar);
        };

        _btnChange.onClick.AddListener(() => {
            if (!string.IsNullOrEmpty(_textNotice.text)) {
                Rpc.SendWithTouchBlocking("changeStateDesc", Json.ToJsonString(_textNotice.text), (JsonData data) => {
                    if ((int)data[0] == 1) {
                        // The message, callback and Close run only after the state refresh
                        // completes.
                        Uinfo.Instance.State.Refresh(() => {
                            MessageManager.Show(Lang.Get("公告已成功修改"));
                            if (_callback != null) _callback();
                            Close();
                        });
                    } else {
                        Alert.Ok(Lang.TranslateJsonString((string)data[1]));
                    }
                });
            } else {
                Alert.Ok(Lang.Get("公告不能为空"));
            }
        });
    }

    public void OnShow(Action callback) {
        _callback = callback;
        _txtTitle.text = Uinfo.Instance.Player.GetStateName() + Lang.Get("公告");
        _textNotice.text = Uinfo.Instance.State.Info.state_desc;
        _textNotice.ActivateInputField();
        // A ustate outside the three cases leaves _txtRah with whatever text it already had.
        switch (Uinfo.Instance.Player.Info.ustate) {
            case (int)PST.zh:
                _txtRah.text = Lang.Get("舰队所至，皆为我帝国疆域");
                break;
            case (int)PST.dj:
                _txtRah.text = Lang.Get("血与火的联邦将我们团结一致");
                break;
            case (int)PST.gh:
                _txtRah.text = Lang.Get("亿万星光归于共和");
                break;
        }
    }
}
