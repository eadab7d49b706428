/*
 * Shows a single mail in one of four content tabs. OnShow by mail id looks up the mail, shows it,
 * and marks an unread mail as read, updating it locally and broadcasting once the server confirms.
 * OnShow by record formats the time and picks the tab from the mail's config. The detail and scout
 * entry points force their own tab directly. When DeleteCurrentMail is broadcast, the dialog asks
 * for confirmation and then deletes the mail held in _info.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class _D_Top_Email : Dialog
{
    private Text _textTime;
    private Text _textEmail;
    /// <summary>
    /// The mail being shown, set by OnShow(P_Mail) and used by ShowContent and delete. The detail
    /// and scout entry points do not change it.
    /// </summary>
    private P_Mail _info;
    private MailTab[] _content;
    private Transform[] trans;
    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _content = new MailTab[4];
        trans = new Transform[4];
        trans[0] = transform.Find<Transform>("MailTab1");
        trans[1] = transform.Find<Transform>("MailTab2");
        trans[2] = transform.Find<Transform>("MailTab3");
        trans[3] = transform.Find<Transform>("MailTab4");
        _textTime = transform.Find<Text>("Top_inf/Text_Time");
        _textEmail = transform.Find<Text>("Title_Main/Text_title");

        _content[0] = new _MailTab1(trans[0]);
        _content[1] = new _MailTab2(trans[1]);
        _content[2] = new _MailTab3(trans[2]);
        _content[3] = new _MailTab4(trans[3]);
    }

    protected override void OnCreate()
    {
        helpType = HelpType.Mail;
        for (int i = 0; i < _content.Length; i++)
        {
            _content[i].OnCreateMono();
        }
        EventCenter.Instance.DeleteCurrentMail.AddListener(DeleteCurrentEmail);
    }

    private void ShowContent(int index)
    {
        // Tab 3 gets its own title, and every other tab shares the generic mail title.
        if (index == 3)
        {
            _textEmail.text = Lang.Get("私人邮件");
        }
        else
        {
            _textEmail.text = Lang.Get("邮件");
        }
        for (int i = 0; i < _content.Length; i++)
        {
            // Every tab's visibility is set, but only the chosen tab receives OnShow with the
            // current mail.
            _content[i].SetVisible(i == index);
            if (i == index)
            {
                _content[i].OnShow(_info);
            }
        }
    }

    public void OnShow(int mid)
    {
        var mail = Uinfo.Instance.Mail.FindMailByMid(mid);
        if (mail == null)
        {
            // A missing mail shows an alert and closes the dialog right away.
            Alert.Ok(Lang.Get("找不到这封邮件"));
            Close();
            return;
        }
        else
        {
            OnShow(mail);
            if (mail.isread == 0)
            {
                // The local isread flag and the NewMailRead broadcast are set only in the
                // callback, after the server accepts the read.
                Uinfo.Instance.Mail.SetRead(mail.mid, () =>
                 {
                     mail.isread = 1;
                     EventCenter.Instance.NewMailRead.Broadcast(mail.mid);
                 });
            }
        }
    }

    public void OnShow(P_Mail info)
    {
        this._info = info;
        _textTime.gameObject.SetActive(true);
        {
            var timeServer = TimeManager.ToServerDateTime(info.ts);
            // The localized format pads each field with zeros. Month 3 and minute 7 appear as "03"
            // and "07".
            var final = Lang.Get("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}");
            _textTime.text = string.Format(final, timeServer.Year, timeServer.Month, timeServer.Day, timeServer.Hour, timeServer.Minute, timeServer.Second);
        }
        cfg_mail cfgMail = Cfg.Mail.GetData(info.mtype);

        // The checks run in order: config id 170, then scout mail, then config type 1, and
        // anything left over goes to tab 2. The first match wins.
        if (cfgMail.id == 170)
        {
            ShowContent(3);
            return;
        }
        /** 侦查 */
        if (Cfg.Mail.IsScoutMail(info.mtype))
        {
            ShowContent(1);
            return;
        }

        /** 系统或个人 */
        if (cfgMail.type == 1)
        {
            ShowContent(0);
            return;
        }

        /** 战斗 */
        ShowContent(2);
    }

    //详情邮件直接显示
    public void OnShowByDetail(P_MailDetail info)
    {
        _textTime.gameObject.SetActive(true);
        {
            // This path formats the time with the current culture instead of the fixed pattern
            // used in OnShow(P_Mail).
            _textTime.text = TimeManager.ToServerDateTime(info.ts).ToString(CultureInfo.CurrentCulture); ;
        }
        for (int i = 0; i < _content.Length; i++)
        {
            _content[i].SetVisible(i == 2);
            if (i == 2)
            {
                // The cast checks the tab type, and the detail display is skipped if slot 2 holds
                // another type.
                var tab = _content[i] as _MailTab3;
                if (tab != null)
                {
                    tab.OnShowByDetail(info);
                }
            }
        }
    }

    public void OnShowScout(P_SpyMail info)
    {
        _textTime.gameObject.SetActive(false);
        for (int i = 0; i < _content.Length; i++)
        {
            _content[i].SetVisible(i == 1);
            if (i == 1)
            {
                _MailTab2 tab = _content[i] as _MailTab2;
                if (tab != null)
                {
                    tab.OnShowScout(info);
                }
            }
        }
    }

    private void DeleteCurrentEmail()
    {
        var alert = Alert.YesNo(Lang.Get("是否删除此邮件？"));
        alert.SetYesCallback(() =>
        {
            // The mail class is read before the delete request, and after the delete it is
            // broadcast with MailDelete.
            var mailtype = Cfg.Mail.GetMailClass(_info.mtype);
            Game.Instance.AudioManager.PlaySound(AudioType.gameSFX, 20);
            Uinfo.Instance.Mail.DeleteOne(_info, deleteCount =>
            {
                if (deleteCount > 0)
                {
                    MessageManager.Show(Lang.Get("删除成功"), deleteCount);
                }
                else
                {
                    MessageManager.Show(Lang.Get("删除失败"), deleteCount);
                }
                EventCenter.Instance.MailDelete.Broadcast(mailtype);

            });
            // The alert and the dialog close at once, without waiting for the delete result. The
            // result message and broadcast come later from the callback.
            alert.Close();
            Close();
        });
    }
}
