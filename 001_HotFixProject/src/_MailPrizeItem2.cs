/*
 * A list row for one item in a mail whose count can be a gain or a loss. OnCreate caches the
 * widgets, and Refresh reads the item config directly for the name, quality and icon. It colours
 * the count by its sign and shows a state badge for one specific item id.
 */
using UnityEngine;
using UnityEngine.UI;



public class _MailPrizeItem2 : ListItem
{
	private Text _textName;
	private Image _imgItem;
	private Text _textNum;
	private Image _imgQua;
	private _PrizeItemDetail _prizeItemDetail;
    /// <summary>
    /// The gain colour has red 0, full green and blue 33/255.
    /// </summary>
    private readonly Color _colroGain = new Color(0, 1, 33 / 255f, 1);
    private readonly Color _colroLost = Color.red;
    private Image _imgState;

	public override void OnCreate ()
	{
		_textName = transform.Find<Text> ("Text_name");
		_imgItem = transform.Find<Image> ("Img_icon");
		_textNum = transform.Find<Text> ("Text_num");
		_imgQua = transform.Find<Image> ("Img_qua");
        _prizeItemDetail = PrzDetail.Create(transform.Find<Transform>("Img_icon"));
        _imgState = transform.Find<Image>("Obj_label/Image");
	}

	public void Refresh (P_Item item, int state)
	{
		cfg_item cfgItem = Cfg.Item.GetItemData (item.id);
		_textName.text = Cfg.Item.GetItemName (item.id); 
		_textName.color = _ColorConfig.GetQuaColor (cfgItem.qua);
	    _prizeItemDetail.Refresh(item.id, item.count);

        // A zero count takes the gain branch. A negative count is shown in red without the "x"
        // prefix.
        if (item.count >= 0)
        {
            _textNum.color = _colroGain;
            _textNum.text = "x" + GLobal.NumFormat(item.count);
        }
        else
        {
            _textNum.color = _colroLost;
            _textNum.text = GLobal.NumFormat(item.count);
         
        }
		_imgItem.sprite = Cfg.Item.GetItemIcon (item.id);
		_imgQua.sprite = SpriteConfig.GetQuaIcon (cfgItem.qua);
	    // Only item id 50003 shows the badge, with its sprite chosen from state. Every other id
	    // hides it explicitly, so a badge set by an earlier Refresh on this row does not stay
	    // visible.
	    if (item.id == 50003)
	    {
            _imgState.gameObject.SetActive(true);
            _imgState.sprite = Cfg.State.GetStateSprite(state);
	    }
        else
            _imgState.gameObject.SetActive(false);

	}



}
