/*
 * Shows a battle report mail in one reusable tab. OnShow fetches the mail detail by id
 * asynchronously, translates the defender name, then calls InitUI. OnShowByDetail takes a detail
 * directly, hides the delete and share buttons, and builds the item list from the detail's rob and
 * loss records instead of the mail's gain and loss strings. InitUI stores the detail, fills the
 * item list and the fight info, then picks the win or lose view and the defender flag from the
 * mail type. The replay button later reads that flag. OnCreateMono creates the list view and must
 * run before any show call.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson;

public class _MailTab3 : MailTab
{
    private Text[] _textResult;
    private Text[] _textResult2;
    private Text _lostCollect;

    private GameObject _winView;
    private GameObject _loseView;

    private Text _resDesc;

    private GameObject _itemView;

    private Button _btnShare;
    private Button _btnReplay;
    private Button _btnDelOneEmail;
    private _MailFightInfo _mailFightInfo;

    /// <summary>
    /// Detail currently shown; the replay button and the item list read it.
    /// </summary>
    private P_MailDetail _mailInfo;
    /// <summary>
    /// Set only by OnShow; the share button and the gain/loss string path read it, and
    /// OnShowByDetail leaves it unchanged.
    /// </summary>
    private P_Mail _pMail;

    private ListView listView2;
    /// <summary>
    /// Set by the two switches in InitUI; a mail type matched by neither keeps the value from the
    /// previously shown mail.
    /// </summary>
    private bool isDefSide;//是否是防守方邮件

    public _MailTab3(Transform trans) : base(trans)
    {
        _textResult = new Text[2];
        _textResult2 = new Text[2];
        _mailFightInfo = new _MailFightInfo(this.transform.Find<Transform>("FightInf", true));
        _textResult[0] = this.transform.Find<Text>("Victory/Text_title");
        _textResult[1] = this.transform.Find<Text>("Defeat/Text_title");
        _textResult2[0] = this.transform.Find<Text>("Victory/Text_content");
        _textResult2[1] = this.transform.Find<Text>("Defeat/Contain/Text_content");
        _lostCollect = this.transform.Find<Text>("Defeat/Contain/Text_lostcollect");
        _winView = this.transform.Find<Transform>("Victory").gameObject;
        _loseView = this.transform.Find<Transform>("Defeat").gameObject;
        _itemView = this.transform.Find<Transform>("ScrollView").gameObject;
        _resDesc = this.transform.Find<Text>("Text_resdesc");
        _btnShare = this.transform.Find<Button>("FightInf/Btns/Btn_share");
        _btnReplay = this.transform.Find<Button>("FightInf/Btns/Btn_replay");
        _btnDelOneEmail = this.transform.Find<Button>("FightInf/Btns/Btn_dele");
    }
    public override void OnCreateMono()
    {
        _mailFightInfo.OnCreateMono();

        _btnReplay.onClick.AddListener(() =>
        {
            // All dialogs are hidden while the replay plays and shown again from the replay's
            // finish callback.
            DialogManager.SetAllDialogsVisible(false);
            _Battle.Instance.Show(_mailInfo.owner, _mailInfo.report_id, () =>
            {
                DialogManager.SetAllDialogsVisible(true);
            }, isDefSide);
        });

        _btnShare.onClick.AddListener(() =>
      {
          IShareToChat.CreatShareInfo(ShareType.BattleMail).ShareOnClick(_pMail.mid);
      });

        _btnDelOneEmail.onClick.AddListener(
            EventCenter.Instance.DeleteCurrentMail.Broadcast
            );

        listView2 = ListView.Create<_MailPrizeItem2>(this._itemView.transform);
    }


    /// <summary>
    /// Builds the signed item list: gains are positive and losses negative. Zero counts are
    /// dropped, the rest are sorted by quality and then id, and any cube count is appended at the
    /// end.
    /// </summary>
    void RefreshPrizeItems(bool onlyFromMailDetail)
    {
        listView2.Clear();

        
        List<P_Item> resultList = new List<P_Item>();

        if (onlyFromMailDetail)
        {
            // Only the first rob record whose uid parses to the owner and has items is used,
            // because of the break.
            List<P_RobInfo> gainList = _mailInfo.rob_info;
            for (int i = 0; i < gainList.Count; i++)
            {
                P_RobInfo rob = gainList[i];
                if (int.Parse(rob.uid) == _mailInfo.owner && !string.IsNullOrEmpty(rob.item))
                {
                    P_Item[] items = GlobalUtils.ParseItem(rob.item);
                    resultList.AddRange(items);
                    break;
                }
            }
            List<P_RobInfo> lostList = _mailInfo.lost_info;
            for (int i = 0; i < lostList.Count; i++)
            {
                P_RobInfo rob = lostList[i];
                // Same owner match as the gains, but the counts are stored in new items with the
                // sign flipped, e.g. 5 becomes -5; the parsed array itself keeps its values.
                if (int.Parse(rob.uid) == _mailInfo.owner && !string.IsNullOrEmpty(rob.item))
                {
                    P_Item[] items = GlobalUtils.ParseItem(rob.item);
                    List<P_Item> negItems = new List<P_Item>();
                    foreach (P_Item raw in items)
                    {
                        negItems.Add(new P_Item() { id = raw.id, count = -raw.count });
                    }
                    resultList.AddRange(negItems);
                    break;
                }
            }
        }
        else
        {
            P_Item[] battleGetItems = new P_Item[0];
            P_Item[] battleLostItems = new P_Item[0];
            if (!string.IsNullOrEmpty(_pMail.battle_get))
            {
                battleGetItems = GlobalUtils.ParseItem(_pMail.battle_get);
            }
            if (!string.IsNullOrEmpty(_pMail.battle_lost))
            {
                battleLostItems = GlobalUtils.ParseItem(_pMail.battle_lost);
            }
            // Here the parsed loss items are negated in place before being joined after the gains.
            foreach(var raw in battleLostItems)
            {
                raw.count = -raw.count;
            }
            resultList = battleGetItems.Concat(battleLostItems).ToList();
        }
        // The loop walks backward so RemoveAt does not shift an unchecked item into the index just
        // checked.
        for (int i = resultList.Count - 1; i >= 0; i--)
        {
            if (resultList[i].count == 0)
            {
                resultList.RemoveAt(i);
            }
        }

        // Higher quality comes first, and within the same quality a higher id comes first; e.g.
        // ids 3 and 7 of equal quality are listed 7 then 3.
        var finalList = resultList.OrderByDescending(item => Cfg.Item.GetItemQua(item.id)).ThenByDescending(item => item.id).ToList();
        // The cube entry is added after sorting, so when present it is always last, whatever its
        // quality.
        if (_mailInfo.cube_num != 0)
        {
            finalList.Add(new P_Item() { id = 50003, count = _mailInfo.cube_num });
        }
        foreach (var item in finalList)
        {
            var mpI2 = listView2.AddItem<_MailPrizeItem2>();
            mpI2.Refresh(item, _mailInfo.cube_state);
        }
    }

    void SetResultView(bool isWin)
    {
        _winView.SetActive(isWin);
        _loseView.SetActive(!isWin);
    }

    public void OnShowByDetail(P_MailDetail data)
    {
        SetDefault();
        SetButtonFalse();
        InitUI(data,true);
    }

    void SetButtonFalse()
    {
        this._btnDelOneEmail.gameObject.SetActive(false);
        this._btnShare.gameObject.SetActive(false);
    }

    void SetButtonTrue()
    {
        this._btnDelOneEmail.gameObject.SetActive(true);
        this._btnShare.gameObject.SetActive(true);
    }

    public override void OnShow(P_Mail info)
    {
        // Views are reset before the asynchronous request, so the previous mail's panels stay
        // hidden until the new detail arrives.
        SetDefault();
        SetButtonTrue();
        _pMail = info;
        Uinfo.Instance.Mail.GetMailDetail(info.mid, (P_MailDetail data) =>
        {
            data.uname_def = Lang.TranslateJsonString(data.uname_def);
            InitUI(data);
        });

    }

    void SetDefault()
    {
        _winView.SetActive(false);
        _loseView.SetActive(false);
        _itemView.SetActive(false);
        _mailFightInfo.SetVisible(false);
        _resDesc.gameObject.SetActive(false);
    }


    void InitUI(P_MailDetail data, bool onlyFromMailDetail = false)
    {
        this._mailInfo = data;

        JDDebug.Dump(_mailInfo, "");
        JDDebug.Dump(_pMail, "");

        RefreshPrizeItems(onlyFromMailDetail);
        RefresVsInfo();

        // The collection-loss line appears only for a positive gain_lost.
        if (data.gain_lost > 0)
        {
            _lostCollect.gameObject.SetActive(true);
            _lostCollect.text = string.Format(Lang.Get("基地被攻破，征收次数减少{0}"), data.gain_lost);
        }
        else
        {
            _lostCollect.gameObject.SetActive(false);
        }

        // Victory types on both sides use the win view. ATTACK_FAILED_DETEND and COLLECT_CITY_2
        // also show the win view but hide the item list. The last two groups mark the mail as the
        // defender's side.
        switch (data.mtype)
        {
            case MailType.ATTACK_CITY_IN_SUCCESS:
            case MailType.DETEND_CITY_IN_SUCCESS:
            case MailType.ATTACK_SPACE_IN_SUCCESS:
            case MailType.DETEND_SPACE_IN_SUCCESS:
                SetResultView(true);
                _textResult[0].text = Cfg.Mail.GetMailInTitle(data.mtype, data.mail_params);
                _textResult2[0].text = Cfg.Mail.GetMailInDesc(data.mtype, data.mail_params);
                _itemView.SetActive(true);
                isDefSide = false;
                break;
            case MailType.COLLECT_CITY_FAIL:
            case MailType.FIGHT_FAILED:
            case MailType.ATTACK_SPACE_FAILED:
            case MailType.DETEND_SPACE_FAILED:
                SetResultView(false);
                _textResult[1].text = Cfg.Mail.GetMailInTitle(data.mtype, data.mail_params);
                _textResult2[1].text = Cfg.Mail.GetMailInDesc(data.mtype, data.mail_params);
                _itemView.SetActive(true);
                isDefSide = false;
                break;
            case MailType.ATTACK_FAILED_DETEND:
            case MailType.COLLECT_CITY_2:
                SetResultView(true);
                _textResult[0].text = Cfg.Mail.GetMailInTitle(data.mtype, data.mail_params);
                _textResult2[0].text = Cfg.Mail.GetMailInDesc(data.mtype, data.mail_params);
                _itemView.SetActive(false);
                isDefSide = true;
                break;
            case MailType.DETEND_FAILED_ATTACK:
            case MailType.FIGHT_FAILED2:
                SetResultView(false);
                _textResult[1].text = Cfg.Mail.GetMailInTitle(data.mtype, data.mail_params);
                _textResult2[1].text = Cfg.Mail.GetMailInDesc(data.mtype, data.mail_params);
                _itemView.SetActive(true);
                isDefSide = true;
                break;
        }

        // Explore mails add a resource description and run after the first switch, so their
        // defender flag is the one that counts.
        switch (data.mtype)
        {
            case MailType.EXPLORE_SPACE_NO:
            case MailType.EXPLORE_SPACE_YES:
                _resDesc.gameObject.SetActive(true);
                _resDesc.text = Cfg.Mail.GetMailInDesc(data.mtype, this._mailInfo.mail_params);
                isDefSide = false;
                break;
            case MailType.EXPLORE_SPACE_NO_2:
            case MailType.EXPLORE_SPACE_YES_2:
                _resDesc.gameObject.SetActive(true);
                _resDesc.text = Cfg.Mail.GetMailInDesc(data.mtype, this._mailInfo.mail_params);
                isDefSide = true;
                break;
        }
    }

    void RefresVsInfo()
    {
        // The fight info panel is made visible on every InitUI call, then refreshed from the
        // stored detail.
        _mailFightInfo.SetVisible(true);
        _mailFightInfo.Refresh(_mailInfo);
    }
}
