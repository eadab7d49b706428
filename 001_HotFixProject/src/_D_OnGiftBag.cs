/*
 * Gift-bag pop-up that lists the contents of either a VIP shop pack or an XksrShop pack, with one
 * _GiftItem row per comma-separated entry. Both overloads add the items to the player's local data
 * as soon as the pop-up is shown. The get button then only confirms, refreshes the related shop or
 * activity and closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_OnGiftBag : Dialog
{
    private ListView _list;
    private Text _textTitle;
    private Button _btnGet;

    protected override void InitRef()
    {
        _textTitle = transform.Find<Text>("Main_01/Text_Title");
        _btnGet = transform.Find<Button>("Main_01/Button");
        Transform scroll = transform.Find<Transform>("Main_01/Scroll View");
        _list = ListView.Create<_GiftItem>(scroll);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
    }

    /// <summary>
    /// 普通vip礼包
    /// </summary>
    /// <param name="id"></param>
    public void OnShow(int id)
    {
        cfg_vip_shop cf = Cfg.VipShop.GetData(id);
        // The title comes from the same entry as cf, since cf.id is looked up again.
        _textTitle.text = Cfg.VipShop.GetData(cf.id).name;
        _list.Clear();
        cfg_vip_shop data = Cfg.VipShop.GetData(cf.id);
        string[] str = data.gift_contents.Split(',');
        foreach (string st in str)
        {
            _GiftItem item = _list.AddItem<_GiftItem>();
            item.Refresh(st);
        }

        //增加物品
        Uinfo.Instance.AddItem(data.gift_contents, true, false);
        _btnGet.onClick.SetListener(() =>
        {
            MessageManager.Show(Lang.Get("领取成功"));
            _MallShopTab.Instance.GetVipShopInfo(false);
            Close();
        });
    }

    /// <summary>
    /// 星空商人礼包
    /// </summary>
    /// <param name="reward"></param>
    public void OnShow(string reward)
    {
        string[] item = reward.Split('|');
        int idgp;
        // The second '|'-separated field is the XksrShop id; e.g. "x|12" gives 12, and text that
        // is not an integer leaves 0.
        int.TryParse(item[1], out idgp);

        cfg_act_xksr_shop data = Cfg.XksrShop.GetData(idgp);
        _textTitle.text = Lang.Get("星空商人礼包");
        _list.Clear();
        string[] str = data.reward.Split(',');
        foreach (string st in str)
        {
            _GiftItem itemlist = _list.AddItem<_GiftItem>();
            itemlist.Refresh(st);
        }

        //增加物品
        Uinfo.Instance.AddItem(data.reward, true, false);
        _btnGet.onClick.SetListener(() =>
        {
            MessageManager.Show(Lang.Get("领取成功"));
            Close();
            // Activity 2033 is asked to update after the dialog has closed.
            ActivityManager.Instance.RequestUpdateActivityById(2033);
        });
    }
}
