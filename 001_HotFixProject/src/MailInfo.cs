/*
 * Mirrors the server mailbox: Info holds the mail list and MetaInfo the unread and total counters.
 * Each operation sends its request and then updates both locally, so views stay in step without a
 * full reload. Begin must run first, because it creates the translation cache and registers the
 * new-mail listener, which inserts pushed mails at the front. Refresh loads the list and the
 * counters in parallel and calls back once both have arrived. Lookups by mid go through
 * FindMailByMid, which needs Info to be loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 操作邮件数据，发送邮件的业务逻辑.
/// </summary>
[Serializable]
public class MailInfo : UniqueModule
{
    /// <summary>
    /// 邮件元信息.
    /// </summary>
    public P_MailMeta MetaInfo { get; private set; }

    /// <summary>
    /// 所有邮件.
    /// </summary>
    public List<P_Mail> Info { get; private set; }

    /// <summary>
    /// Translation results kept for the module's lifetime, keyed by the id the server returns.
    /// </summary>
    private Dictionary<int, P_TransMsg> TransMsgs;

    public override void Begin()
    {
        TransMsgs = new Dictionary<int, P_TransMsg>(4);
        EventCenter.Instance.Push.AddListener(delegate(int opcode, string jsonString)
        {
            switch (opcode)
            {
                case (int) EMessage.NewMail:
                {
                    // The pushed mail is parsed straight from the JSON body, and OnToObject runs
                    // before the mail is used.
                    P_Mail mail = LitJson.JsonMapper.ToObject<P_Mail>(jsonString);
                    mail.OnToObject();

                    // Pushes that arrive before Info is loaded are ignored.
                    if (Info != null)
                    {
                        for (int i = 0, j = Info.Count; i < j; i++)
                        {
                            if (Info[i].mid == mail.mid)
                            {
                                // A duplicate mid throws instead of inserting a second copy, and
                                // the counters are left unchanged.
                                throw new Exception("The new mail has existed! mid = " + mail.mid);
                            }
                        }

                        // Class 1 counts toward sys_unread, and any other class counts as a
                        // report; MetaInfo must be loaded as well.
                        if (mail.GetMailClass() == 1)
                        {
                            MetaInfo.sys_unread += 1;
                        }
                        else
                        {
                            MetaInfo.report_unread += 1;
                        }
                        // Inserting at index 0 keeps the newest mail first, and listeners get the
                        // mail only after the counters are updated.
                        Info.Insert(0,mail);
                        EventCenter.Instance.NewMail.Broadcast(mail);
                    }
                    break;
                }
            }
        });
    }

    /// <summary>
    /// 刷新邮件信息和邮件元信息.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void Refresh(Action callback)
    {
        // Both callbacks capture this counter, and whichever response arrives second sees it reach
        // 2 and calls callback, so the callback runs once in either order. Example: the meta reply
        // first leaves it at 1, then the mail reply raises it to 2 and the callback fires.
        int bothLoaded = 0;
        Rpc.SendWithTouchBlocking<P_MailMeta>("getUserMailInfo", null, delegate(P_MailMeta data)
        {
            MetaInfo = data;
            // A null meta response becomes an empty object, so the counter updates in other
            // methods have a target.
            if (MetaInfo == null)
            {
                MetaInfo = new P_MailMeta();
            }

            ++bothLoaded;

            if (bothLoaded >= 2)
            {
                if (callback != null)
                {
                    callback();
                }
            }
        });
        Rpc.SendWithTouchBlocking<List<P_Mail>>("getAllMails", null, delegate(List<P_Mail> data)
        {
            Info = data;

            ++bothLoaded;

            if (bothLoaded >= 2)
            {
                if (callback != null)
                {
                    callback();
                }
            }
        });
    }

    /// <summary>
    /// 翻页.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void RefreshNext(Action callback)
    {
        // Both bounds are sent as 0, and the reply replaces Info outright rather than being
        // appended.
        int start = 0;
        int end = 0;
        Rpc.SendWithTouchBlocking<List<P_Mail>>("getMailsByStartEnd", Json.ToJsonString(start, end),
            delegate(List<P_Mail> data)
            {
                Info = data;

                if (callback != null)
                {
                    callback();
                }
            });
    }

    /// <summary>
    /// 将邮件设为已读.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="callback">Callback.</param>
    public void SetRead(int mid, Action callback)
    {
        // Fails before any request is sent when the mail is not in Info.
        P_Mail m = FindMailByMid(mid);
        if (m == null)
        {
            throw new Exception("Can't find the mail to set read, mid = " + mid);
        }
        Rpc.SendWithTouchBlocking<P_None>("readMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            m.isread = 1;
            // The mail class comes from config by mail type: class 1 lowers sys_unread, and any
            // other class lowers report_unread.
            int t = Cfg.Mail.GetMailClass(m.mtype);
            if (t == 1)
            {
                MetaInfo.sys_unread -= 1;
            }
            else
            {
                MetaInfo.report_unread -= 1;
            }

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 根据邮件ID找到对应的邮件.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <returns></returns> 
    public P_Mail FindMailByMid(int mid)
    {
        // Returns null when no mail matches. Info must be loaded, because FirstOrDefault throws on
        // a null source.
        return Info.FirstOrDefault(v => v.mid == mid);
    }

    private void GetMailDetail2(int mid, P_MailDetail d, Action<P_MailDetail> callback)
    {
        // A cached detail goes straight to callback, which must then be non-null.
        if (d != null)
        {
            callback(d);
        }
        else
        {
            // With no cached detail and no matching mail in Info, nothing is sent and callback is
            // not called.
            if (FindMailByMid(mid) != null)
            {
                Rpc.SendWithTouchBlocking<P_MailDetail>("getMailDetail", Json.ToJsonString(mid),
                    delegate(P_MailDetail data)
                    {
                        // Stores the detail on the mail, so later calls take the cached path.
                        FindMailByMid(mid).MailDetail = data;

                        if (callback != null)
                        {
                            callback(data);
                        }
                    });
            }
        }
    }

    /// <summary>
    /// 获取邮件详细信息.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="callback">Callback.</param>
    public void GetMailDetail(int mid, Action<P_MailDetail> callback)
    {
        //找到此封邮件,并获取详情.
        if (FindMailByMid(mid) != null)
        {
            // For a mail in Info, any detail already stored is reused before a request is made.
            P_MailDetail d = FindMailByMid(mid).MailDetail;
            GetMailDetail2(mid, d, callback);
        }
        else
        {
            // For a mail not in Info, the fetched detail is passed on as the cached value, so it
            // reaches callback directly and is not stored.
            Rpc.Send<P_MailDetail>("getMailDetail", Json.ToJsonString(mid), delegate(P_MailDetail mailDetail)
            {
                GetMailDetail2(mid, mailDetail, callback);
            }, true, false);
        }
    }

    public void GetPrivateMail(int mid, Action<P_PrivateMailDetial> callback)
    {
        Rpc.SendWithTouchBlocking<P_PrivateMailDetial>("getPrivateMailDetail", Json.ToJsonString(mid),
            delegate(P_PrivateMailDetial data)
        {
            // callback is called without a null check and must be supplied.
            callback(data);
        });
    }

    /// <summary>
    /// Translate a mail.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="langCode">Language Code</param>
    /// <param name="callback">Callback.</param>
    public void TranslateOneMail(int mid, string langCode, Action<P_TransMsg> callback)
    {
        // A cache hit calls back synchronously, before any request is sent.
        if (TransMsgs.ContainsKey(mid)) {
            callback(TransMsgs[mid]);
            return;
        }
        Rpc.Send("translateUserMail", Json.ToJsonString(mid, langCode), delegate (LitJson.JsonData message)
        {
            // The reply is a status and payload pair. Status 1 is success; any other status passes
            // the payload text to the default error handler and calls back with null, so callers
            // must accept null.
            if ((int) message[0] != 1)
            {
                BaseRpc.DefaultErrorHandle(message[1] + "");
                callback(null);
                return;
            }
            P_TransMsg msg = Rpc.ToObject<P_TransMsg>(message[1]);
            // Stored under the id from the reply, so a later call hits the cache only when that id
            // equals the mid requested.
            if (!TransMsgs.ContainsKey(msg.id)) {
                TransMsgs.Add(msg.id, msg);
            }
            callback(msg);
        }, false, false);
    }

    /// <summary>
    /// 邮件锁定.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="callback">Callback.</param>
    public void Lock(int mid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("lockMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            // The flag is set only after the server confirms, and the mail must still be in Info.
            FindMailByMid(mid).is_lock = 1;

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 邮件解锁.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="callback">Callback.</param>
    public void UnLock(int mid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("unlockMail", Json.ToJsonString(mid), delegate(P_None data)
        {
            // Mirror of Lock that clears the flag; the mail must still be in Info.
            FindMailByMid(mid).is_lock = 0;

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 领取邮件中物品.
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="callback">Callback.</param>
    public void GainPrize(int mid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_MailReward>("getMailReward", Json.ToJsonString(mid),
            delegate(P_MailReward data)
        {
            // Items are granted and shown before the mail is marked claimed and MailPrizeGain is
            // raised with the mid.
            Uinfo.Instance.AddItem(data.get_items, true, false);
            MessageManager.ShowRewards(data.get_items);

            FindMailByMid(mid).isget = 1;
            EventCenter.Instance.MailPrizeGain.Broadcast(mid);

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 删除一类邮件（系统邮件或者战报）.
    /// </summary>
    /// <param name="mailClass">Mail class.</param>
    /// <param name="callback">Callback.</param>
    public void DeleteAll(int mailClass, Action<int> callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("delAllMail", Json.ToJsonString(mailClass), delegate(P_None data)
        {
            Int32 deletedCount = 0;
            int total = Info.Count;
            // Walks backward so RemoveAt does not shift mails not yet visited. Example with 3
            // mails: i runs 2, 1, 0, and removing index 2 leaves indexes 0 and 1 in place.
            for (int i = total - 1; i > -1; --i)
            {
                P_Mail m = Info[i];
                // Removes only mails that are read, unlocked, of the given class and for which
                // HasPrize is false. Because only read mails go, the unread counters need no
                // change; total drops by one per removal, and the number removed goes to callback.
                if (m.isread != 0 && m.is_lock != 1 && !m.HasPrize() && Cfg.Mail.GetMailClass(m.mtype) == mailClass)
                {
                    Info.RemoveAt(i);
                    MetaInfo.total -= 1;
                    deletedCount += 1;
                }
            }
            if (callback != null)
            {
                callback(deletedCount);
            }
        });
    }

    /// <summary>
    /// 删除某封邮件.
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="callback">Callback.</param>
    public void DeleteOne(P_Mail info, Action<int> callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("delMail", Json.ToJsonString(info.mid), delegate(P_None data)
        {
            // Removal is by reference, so info must be the same object held in Info. Total drops
            // by one and callback receives 1.
            Info.Remove(info);
            MetaInfo.total -= 1;
            if (callback != null) {
                callback(1);
            }
        });
    }

    /// <summary>
    /// 设置一类邮件为全部已读.
    /// </summary>
    /// <param name="mailClass">Mail class.</param>
    /// <param name="callback">Callback.</param>
    public void ReadAll(int mailClass, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("readAllMail", Json.ToJsonString(mailClass), delegate(P_None data)
        {
            // Class 1 zeroes sys_unread and any other class zeroes report_unread, matching how
            // SetRead picks a counter.
            if (mailClass == 1)
            {
                MetaInfo.sys_unread = 0;
            }
            else
            {
                MetaInfo.report_unread = 0;
            }

            // Marks every mail of the class as read, including ones already read.
            for (int i = 0, j = Info.Count; i < j; i++)
            {
                P_Mail m = Info[i];
                if (Cfg.Mail.GetMailClass(m.mtype) == mailClass)
                {
                    Info[i].isread = 1;
                }
            }

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 判断某邮件分类全部已读.
    /// </summary>
    /// <returns><c>true</c>, if all mails read was ed, <c>false</c> otherwise.</returns>
    /// <param name="mailClass">Mail class.</param>
    public bool HasAllMailsRead(int mailClass)
    {
        // Only classes 1 and 2 are recognised; any other value returns false.
        return (mailClass == 1 && MetaInfo.sys_unread == 0)
        || (mailClass == 2 && MetaInfo.report_unread == 0);
    }
}
