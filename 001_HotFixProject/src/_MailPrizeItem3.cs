/*
 * A simpler reward row that fills name, count, icon and quality frame from an item display
 * wrapper, with no detail helper.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MailPrizeItem3 : ListItem
{
	private Text _textName;
	private Text _textNum;
	private Image _imgItem;
	private Image _imgQua;
	
	public override void OnCreate ()
	{
		_textName = transform.Find<Text> ("Text_name");
		_textNum = transform.Find<Text> ("Text_num");
		_imgItem = transform.Find<Image> ("Img_icon");
		_imgQua = transform.Find<Image> ("Img_qua");
	}
	
	public void Refresh (P_Item item)
	{
		IItemForShow itemForShow = ItemHelper.CreateItemForShow (item.id, item.count);
		_textName.text = itemForShow.GetName ();
		_textName.color = _ColorConfig.GetQuaColor (itemForShow.GetQua ());
		// Unlike the other prize rows, the count is appended without NumFormat, so a count of 1500
		// shows as "x1500".
		_textNum.text = "x" + itemForShow.GetCount (); 
		_imgItem.sprite = itemForShow.GetIcon ();
		_imgQua.sprite = SpriteConfig.GetQuaIcon (itemForShow.GetQua ());
	}
}
