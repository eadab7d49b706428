using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chat bar of the main menu: shows the newest chat message (sender and text) and opens the
/// chat dialog when clicked.
/// </summary>
public class _ChatInput
{
    private readonly Text _text;

    public _ChatInput(Transform trs)
    {
        _text = trs.FindText("Text", true);
        _text.text = "";
        trs.GetComponent<Button>().onClick.SetListener(() =>
        {
            DialogManager.Show<_D_Talk>().OnShow();
        });

        EventCenter.Instance.Chat.AddListener(data =>
        {
            if (data.mtype == (uint)ChatType.StaminaTip)
            {
                return;
            }
            string msg = GlobalUtils.SolveLine(data.msg);
            _text.text = data.uid == 0 ? msg : data.uname + ": " + msg;
        });
    }
}
