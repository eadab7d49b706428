/*
 * One row of the mail list. It shows title, description and time, uses title colour and an icon
 * for read state, and shows either an attachment button or a lock button depending on the mail
 * class. Up to six attachment previews are shown. Opening the mail marks it read on the server and
 * opens the mail dialog. Locking toggles the lock on the server. Global MailPrizeGain and
 * NewMailRead events update whichever row currently holds the matching mid.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _MailListItem : ListItem
{
    private Text _outTitle;
    private Text _outDesc;
    private Text _time;

    private Button _btn;
    private Button _btn2;
    private Image _mailRead;
    /// <summary>
    /// [0] is the unread sprite and [1] the read sprite, both taken from prefab images in OnCreate.
    /// </summary>
    private Sprite[] _icons;
    //锁状态的按钮
    private Button _btnLock;
    /// <summary>
    /// [0] is the unlocked sprite and [1] the locked sprite.
    /// </summary>
    private Sprite[] _lockSpirtes;

    //颜色区分
    Color[] _colors;

    //邮件附件的预览
    ListView _prizeItemList;

    public P_Mail Info
    {
        get;
        private set;
    }

    public override void OnCreate()
    {
        _icons = new Sprite[2];
        _lockSpirtes = new Sprite[2];
        _colors = new Color[2];
        // Title colour for unread mail (orange-yellow); [1] is white for read mail.
        _colors[0] = new Color(1f, 0.8f, 0f);
        _colors[1] = new Color(1f, 1f, 1f);

        // Preview rows are cloned from the "Prize/01" child inside "Prize".
        _prizeItemList = ListView.Create<_MailPrizeItem3>(null, transform.Find<RectTransform>("Prize"),
            transform.Find<Transform>("Prize/01").gameObject);

        _outTitle = transform.Find<Text>("Text_title");
        _outDesc = transform.Find<Text>("Text_desc");
        _time = transform.Find<Text>("Text_time");
        _btn = transform.Find<Button>("Btn_note");
        _btn2 = transform.Find<Button>("Btn_open");
        _mailRead = transform.Find<Image>("Img_read");

        //锁的状态
        _btnLock = transform.Find<Button>("Btn_lock");

        //两种状态、偶数拿空邮件图标，奇数拿已阅图标
        _icons[0] = transform.Find<Image>("Img_unread").sprite;
        _icons[1] = _mailRead.sprite;

        //解锁显示的图标
        _lockSpirtes[0] = transform.Find<Image>("Btn_unlock").sprite;
        _lockSpirtes[1] = transform.Find<Image>("Btn_lock").sprite;



        _btn.onClick.AddListener(OpenMail);
        _btn2.onClick.AddListener(OpenMail);

        // is_lock flips only in the server callback. SetLockState(2) takes the non-1 branch, which
        // keeps the lock button visible and picks the sprite from the new is_lock.
        _btnLock.onClick.AddListener(() =>
        {
            if (Info.is_lock == 0)
            {
                Uinfo.Instance.Mail.Lock(Info.mid, () =>
                {
                    Info.is_lock = 1;
                    SetLockState(2);
                    Game.Instance.AudioManager.PlaySound(AudioType.UI, 27, 1f, 0f, 0f, 1f, true);//关锁音效
                });
            }
            else
            {
                Uinfo.Instance.Mail.UnLock(Info.mid, () =>
               {
                   Info.is_lock = 0;
                   SetLockState(2);
                   Game.Instance.AudioManager.PlaySound(AudioType.UI, 28, 1f, 0f, 0f, 1f, true);//开锁音效
               });
            }
        });

        // These listeners are added once per row and compare against the current Info, so a row
        // refreshed with another mail reacts to that mail's mid.
        EventCenter.Instance.MailPrizeGain.AddListener((int mid) =>
        {
            if (mid == Info.mid)
            {
                _btn.gameObject.SetActive(false);
                //显示为已读状态的附件预览
                SetPrizePreViewFalse();
            }
        });
        EventCenter.Instance.NewMailRead.AddListener(ReadMidMail);
    }

    public void Refresh(P_Mail info)
    {
        Info = info;
        string title = Cfg.Mail.GetMailOutTitle(info.mtype, info.@params);
        _outTitle.text = title;
        // For type 171, params is JSON for P_SpyMail, and the enemy's uname fills the description
        // format.
        if (info.mtype == 171)//侦查消息，中立npc的需要区别显示
        {
            var spy = LitJson.JsonMapper.ToObject<P_SpyMail>(info.@params);
            _outDesc.text = string.Format(Cfg.Mail.GetMailOutDesFormat(info.mtype), spy.enemy_info.uname);
        }
        else
        {
            _outDesc.text = Cfg.Mail.GetMailOutDesc(info.mtype, info.@params);
        }

        // The date pattern goes through Lang.Get, so each language can supply its own pattern.
        _time.text = TimeManager.ToServerDateTime(info.ts).ToString(Lang.Get("MM-dd HH:mm"), CultureInfo.CurrentCulture);

        // isread 0 means unread; any other value counts as read.
        SetReadState(!(info.isread == 0));

        // Class 1 hides the lock button and shows the attachment button only when the mail has a
        // prize; every other class shows the lock button.
        SetLockState(info.GetMailClass());

        ///设置附件预览
        SetPrizePreView(info);
        ///上报拆信方式
        ExposedUI.Expose(new S_MailListItem(_btn2, info.mtype));
    }
    /// <summary>
    /// 设置锁的状态
    /// </summary>
    private void SetLockState(int mailClass)
    {
        if (mailClass == 1)
        {
            _btnLock.gameObject.SetActive(false);
            _btn.gameObject.SetActive(Info.HasPrize());
        }
        else
        {
            _btn.gameObject.SetActive(false);
            _btnLock.gameObject.SetActive(true);
            if (Info.is_lock == 0)
            {
                _btnLock.image.sprite = _lockSpirtes[0];
                _btn.GetComponent<SoundTrigger>()._soundType = 28;
            }
            else
            {
                _btnLock.image.sprite = _lockSpirtes[1];
                _btn.GetComponent<SoundTrigger>()._soundType = 27;
            }
        }
    }

    public void SetReadState(bool isRead)
    {
        if (!isRead)
        {
            _mailRead.sprite = _icons[0];
            _outTitle.color = _colors[0];
        }
        else
        {
            _mailRead.sprite = _icons[1];
            _outTitle.color = _colors[1];
        }
    }
    /// <summary>
    /// 设置获得奖励的预览
    /// </summary>
    public void SetPrizePreView(P_Mail info)
    {
        // Starts empty, so a mail with neither reward nor battle_get clears the previews.
        P_Item[] pitems = new P_Item[0];
        //普通附件预览
        if (info.HasPrize())
        {
            pitems = GlobalUtils.ParseItem(info.reward);
        }
        //打战获得的预览
        else if (!string.IsNullOrEmpty(info.battle_get))
        {
            pitems = GlobalUtils.ParseItem(info.battle_get);
        }

        SetPrizePreView(pitems);

    }
    /// <summary>
    /// Sorts by display quality descending, then by id descending, and shows only the first six
    /// items that pass the filter.
    /// </summary>
    private void SetPrizePreView(P_Item[] items)
    {
        _prizeItemList.Clear();
        var result = items.OrderByDescending((item) => { var itemInfo = ItemHelper.CreateItemForShow(item.id, item.count); return itemInfo.GetQua(); }).ThenByDescending((item) => { return item.id; });
        int index = 0;
        foreach (var item in result)
        {
            //把所有货币类型的邮件去除（金钱，氮气，金币等）
            if (item.id == 1 || item.id == 2 || item.id == 3 || item.id == 11
                || item.id == 12
                )
            {
                continue;
            }
            if (index < 6)
            {
                _prizeItemList.AddItem<_MailPrizeItem3>().Refresh(item);
            }
            index++;
        }
    }
    /// <summary>
    /// 如果已领取，显示为已读状态的附件内容，不显示石油图标
    /// </summary>
    public void SetPrizePreViewFalse()
    {
        // Hides the previews only when the mail has a reward string and isget is 1.
        if (!string.IsNullOrEmpty(Info.reward))
        {
            if (Info.isget == 1)
            {
                foreach (var i in _prizeItemList._listItems)
                {
                    (i as _MailPrizeItem3).SetVisible(false);
                }
            }
        }
    }

    /// <summary>
    /// Reached through NewMailRead, including the broadcast this row sends from OpenMail.
    /// </summary>
    private void ReadMidMail(int mid)
    {
        if (mid == Info.mid)
        {
            SetReadState(true);
        }
    }

    private void OpenMail()
    {
        if (Info.isread == 0)
        {
            // On server success, the broadcast updates the read visuals of every row holding this
            // mid. Then isread is set so a later click takes the else branch.
            Uinfo.Instance.Mail.SetRead(Info.mid, () =>
            {
                EventCenter.Instance.NewMailRead.Broadcast(Info.mid);
                Info.isread = 1;
                SetPrizePreViewFalse();
            });
        }
        else
        {
            SetReadState(true);
        }
        // The dialog opens at once, without waiting for the SetRead reply.
        DialogManager.Show<_D_Top_Email>().OnShow(Info);
    }

    public void SetIndex(int i)
    {
        // Prefixes the current title, for example "[3]Title". Calling it twice nests the prefixes
        // until Refresh rewrites the title.
        this._outTitle.text = string.Format("[{0}]{1}", i, this._outTitle.text);
    }
}
