/*
 * The detail view for a plain mail. OnShow fills the title and body from the mail config. If the
 * mail has a reward string, it shows a prize panel whose items are parsed and sorted by quality.
 * The claim button and both delete buttons are wired once in OnCreateMono and act on the mail
 * stored in _info by the latest OnShow.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class _MailTab1 : MailTab
{
    private Text _textContet;
    private Text _textTitle;
    private GameObject _prize;
    private Transform _contentPrize;
    private Button _btnGetPrize;
    private Text _textPrizeTitle;
    private Button _btnDelOneEmail;
    private Button _btnDelOneEmail2;
    private P_Mail _info;
    private ListView listView;
    private string _from_uname;

    public _MailTab1(Transform trans)
            : base(trans)
    {
        _textContet = transform.Find<Text>("Msg/Text_content");
        _textTitle = transform.Find<Text>("Msg/Text_Title");
        _prize = transform.Find<Transform>("Prize").gameObject;
        _contentPrize = transform.Find<Transform>("Prize/ScrollView");
        _btnGetPrize = transform.Find<Button>("Prize/Btn_get");
        _textPrizeTitle = transform.Find<Text>("Prize/Text_Title");
        _btnDelOneEmail = transform.Find<Button>("Msg/Btn_dele1");
        _btnDelOneEmail2 = transform.Find<Button>("Prize/Btn_dele2");
    }

    public override void OnCreateMono()
    {
        listView = ListView.Create<_MailPrizeItem1>(_contentPrize);

        // When the claim succeeds, the callback marks the mail as claimed and refreshes the button
        // to its disabled state.
        _btnGetPrize.onClick.AddListener(() =>
        {
            Uinfo.Instance.Mail.GainPrize(_info.mid, () => { _info.isget = 1; SetPrizeButtonState(); });
        });
        // Both delete buttons broadcast the same event, one from the message area and one from the
        // prize panel.
        _btnDelOneEmail.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
        _btnDelOneEmail2.onClick.AddListener(EventCenter.Instance.DeleteCurrentMail.Broadcast);
    }

    private void ResetUI()
    {
        _prize.SetActive(false);
        _btnGetPrize.gameObject.SetActive(false);
    }

    public override void OnShow(P_Mail info)
    {
        // The prize rows are cleared and _info is replaced before anything else, because the
        // button handlers read _info.
        listView.Clear();
        _info = info;
        cfg_mail cfgMail = Cfg.Mail.GetData(info.mtype);
        JDDebug.Dump(info);
        JDDebug.Dump(cfgMail);
        // The prize panel and claim button are hidden first, so a mail without rewards shows
        // neither.
        this.ResetUI();
        _textTitle.text = Cfg.Mail.GetMailInTitle(info.mtype, info.@params);
        _btnDelOneEmail.gameObject.SetActive(true);
        string text = Cfg.Mail.GetMailInDesc(info.mtype, info.@params);

        _textContet.text = text;

        // Coordinates in the body become clickable only when the text component supports
        // underlined links.
        SetScoutToWorld(_textContet);

        if (!string.IsNullOrEmpty(info.reward))
        {
            _prize.SetActive(true);
            // When rewards exist, the message delete button is hidden and the prize panel's own
            // delete button is used instead.
            _btnDelOneEmail.gameObject.SetActive(false);
            // For mail type 160, the rewards are listed under a resource title and no claim button
            // is shown.
            if (info.mtype == 160)
            {
                _textPrizeTitle.text = Lang.Get("获取资源");
                _btnGetPrize.gameObject.SetActive(false);
            }
            else
            {
                _textPrizeTitle.text = Lang.Get("奖励物品");
                _btnGetPrize.gameObject.SetActive(true);
                SetPrizeButtonState();
            }

            P_Item[] items = GlobalUtils.ParseItem(info.reward);
            // Rewards are ordered by descending quality, using ship quality for ship ids and item
            // quality otherwise. Ties are broken by descending id. For example, qualities 3, 5, 3
            // with ids 10 and 12 for the quality-3 items sort as 5, 12, 10.
            var array = items.OrderByDescending(item => GLobal.IsShip(item.id) ? Cfg.Ship.GetShipQua(item.id) : Cfg.Item.GetItemQua(item.id)).ThenByDescending(item => item.id);
            foreach (var item in array)
            {

                listView.AddItem<_MailPrizeItem1>().Refresh(item);
            }
        }
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    private void SetPrizeButtonState()
    {
        // An isget of 0 means claimable. Any other value shows the claimed label and disables the
        // button.
        if (_info.isget == 0)
        {
            _btnGetPrize.interactable = true;
            _btnGetPrize.GetComponentInChildren<Text>().text = Lang.Get("领取奖励");
        }
        else
        {
            _btnGetPrize.GetComponentInChildren<Text>().text = Lang.Get("已领取");
            _btnGetPrize.interactable = false;
        }
    }

    private void SetScoutToWorld(Text jumpText)
    {
        // The "as" cast gives null for a plain Text, so no callback is attached in that case.
        var text = jumpText as TextUnderLine;
        if (text != null)
            text._CoordCallback = coord =>
            {
                // Clicking a coordinate closes all dialogs, sets the target planet, and switches
                // to the World scene only if another scene is current.
                DialogManager.CloseAllDialog();
                WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
                if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                    _GameSceneManager.Instance.SwitchScene("World");
            };

    }
}
