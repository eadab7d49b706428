/*
 * Shows one prize entry of a box prize list. OnCreate caches the name and count texts, the icon
 * and quality images, and a detail helper built on the Bg child. Refresh then fills them from a
 * P_Item, so OnCreate must run before Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文件名称：BoxPrizeItem.cs
/// 文件说明：宝箱 奖品列表V
/// 创建时间：2019年11月18日
/// </summary>
public class BoxPrizeItem : ListItem
{
    Text _textName;
    Text _textNum;
    Image _imgItem;
    Image _imgQua;
    private _PrizeItemDetail _prizeItemDetail;

    public override void OnCreate()
    {
        _textName = transform.Find<Text>("Text_name", true);
        _textNum = transform.Find<Text>("Text_num", true);
        _imgItem = transform.Find<Image>("Img_icon", true);

        _imgQua = transform.Find<Image>("Img_qua", true);
        _prizeItemDetail = PrzDetail.Create(transform.Find<Transform>("Bg", true));
    }

    /// <summary>
    /// Returns itself so callers can chain calls; the count is shown as "x" followed by the
    /// NumFormat text.
    /// </summary>
    public BoxPrizeItem Refresh(P_Item item)
    {
        var itemForShow = ItemHelper.CreateItemForShow(item.id, item.count);

        _textName.text = itemForShow.GetName();
        _textName.color = _ColorConfig.GetQuaColor(itemForShow.GetQua());
        _prizeItemDetail.Refresh(itemForShow);

        _textNum.text = "x" + GLobal.NumFormat(itemForShow.GetCount());

        _imgItem.sprite = itemForShow.GetIcon();
        _imgQua.sprite = SpriteConfig.GetQuaIcon(itemForShow.GetQua());

        return this;
    }

}
