/*
 * Each OnShow clears the fields, requests the private mail by its id and fills sender, title and
 * text in the callback. The fetched detail is kept, and the reply button passes its sender uid,
 * sender name and mail id to the send-mail dialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Private (player) mail panel: sender, title and text fetched from the server; the reply button
/// opens the send-mail dialog towards the sender, answering this mail; delete removes it.
/// </summary>
public class _MailTab4 : MailTab
{
    private Text _textSender;
    private Text _textTitle;
    private Text _textContent;
    private Button _btnReply;
    private Button _btnDelete;
    private P_PrivateMailDetial _detail;

    public _MailTab4(Transform trans)
        : base(trans)
    {
        _textSender = transform.Find<Text>("Msg/Text_Sender");
        _textTitle = transform.Find<Text>("Msg/Text_Title");
        _textContent = transform.Find<Text>("Msg/Text_content");
        _btnReply = transform.Find<Button>("Msg/Btn_reply");
        _btnDelete = transform.Find<Button>("Msg/Btn_dele");
    }

    public override void OnCreateMono()
    {
        _btnReply.onClick.AddListener(() =>
        {
            if (_detail != null)
            {
                DialogManager.Show<_D_Tips_SendMail>().OnShow(_detail.uid, _detail.uname, 0, _detail.mid);
            }
        });
        // Delete only broadcasts an event; the removal itself is done by that event's listeners.
        _btnDelete.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    }

    public override void OnShow(P_Mail info)
    {
        // Cleared first so the previous mail's text and reply target don't show while the request
        // is pending; reply does nothing until the detail arrives.
        _detail = null;
        _textSender.text = "";
        _textTitle.text = "";
        _textContent.text = "";
        Uinfo.Instance.Mail.GetPrivateMail(info.mid, detail =>
        {
            _detail = detail;
            _textSender.text = detail.uname;
            _textTitle.text = detail.title;
            _textContent.text = detail.content;
            // Reply is hidden for uid 0 and for mail whose sender is the player.
            _btnReply.gameObject.SetActive(detail.uid != 0 && detail.uid != User.Uid);
        });
    }
}
