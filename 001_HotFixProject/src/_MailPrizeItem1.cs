/*
 * A list row that shows one reward item. OnCreate caches the name, count, icon and quality widgets
 * once, and Refresh fills them from a display wrapper built from the item's id and count. The
 * quality drives both the name colour and the frame sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MailPrizeItem1 : ListItem
{
	private Text _textName;
	private Text _textNum;
	private Image _imgItem;
	private Image _imgQua;
	private _PrizeItemDetail _prizeItemDetail;

	public override void OnCreate ()
	{
		_textName = transform.Find<Text> ("Text_name");
		_textNum = transform.Find<Text> ("Text_num");
		_imgItem = transform.Find<Image> ("Img_icon");
		_imgQua = transform.Find<Image> ("Img_qua");
		// The detail helper is attached to the same icon node that shows the sprite.
		_prizeItemDetail = PrzDetail.Create (transform.Find<Transform> ("Img_icon"));
	}

	public void Refresh (P_Item item)
	{
		IItemForShow itemForShow = ItemHelper.CreateItemForShow (item.id, item.count);
		_textName.text = itemForShow.GetName ();
		_textName.color = _ColorConfig.GetQuaColor (itemForShow.GetQua ());
		_prizeItemDetail.Refresh (itemForShow);
		_textNum.text = "x" + GLobal.NumFormat (itemForShow.GetCount ());
		_imgItem.sprite = itemForShow.GetIcon ();
		_imgQua.sprite = SpriteConfig.GetQuaIcon (itemForShow.GetQua ());
	}
}
