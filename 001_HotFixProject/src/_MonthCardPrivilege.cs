/*
 * Fills one page of six month-card privilege slots from the privilege config. Awake collects the
 * name, content, icon and background widgets into four parallel arrays that share one slot order
 * (three groups of two). InitUI(page) maps slot i to privilege id page*6 + i + 1, and hides or
 * dims the slots past the configured count.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MonthCardPrivilege : JDBehaviour
{
	[SerializeField]
	Text[] _nameText = null; //特权名字
	[SerializeField]
	Text[] _contentText = null; //特权内容
	[SerializeField]
	Image[] _iconImg = null; //特权图片
	[SerializeField]
	Image[] _bgImg = null; //特权背景

	public override void Awake()
	{
		// The array order sets the slot index InitUI uses for all four arrays, so every list must
		// keep the same path order. Any serialized values are replaced here.
		_nameText = new Text[]{
			UguiExtension.Find<Text>(transform,"ListItemMod1/01/NameText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod1/02/NameText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod2/01/NameText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod2/02/NameText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod3/01/NameText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod3/02/NameText", true),
		};
		_contentText = new Text[]{
			UguiExtension.Find<Text>(transform,"ListItemMod1/01/ContentText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod1/02/ContentText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod2/01/ContentText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod2/02/ContentText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod3/01/ContentText", true),
			UguiExtension.Find<Text>(transform,"ListItemMod3/02/ContentText", true),
		};
		_iconImg = new Image[]{
			UguiExtension.Find<Image>(transform,"ListItemMod1/01/Icon/Img_Icon", true),
			UguiExtension.Find<Image>(transform,"ListItemMod1/02/Icon/Img_Icon", true),
			UguiExtension.Find<Image>(transform,"ListItemMod2/01/Icon/Img_Icon", true),
			UguiExtension.Find<Image>(transform,"ListItemMod2/02/Icon/Img_Icon", true),
			UguiExtension.Find<Image>(transform,"ListItemMod3/01/Icon/Img_Icon", true),
			UguiExtension.Find<Image>(transform,"ListItemMod3/02/Icon/Img_Icon", true),
		};
		_bgImg = new []{
			UguiExtension.Find<Image>(transform,"ListItemMod1/01/Bg", true),
			UguiExtension.Find<Image>(transform,"ListItemMod1/02/Bg", true),
			UguiExtension.Find<Image>(transform,"ListItemMod2/01/Bg", true),
			UguiExtension.Find<Image>(transform,"ListItemMod2/02/Bg", true),
			UguiExtension.Find<Image>(transform,"ListItemMod3/01/Bg", true),
			UguiExtension.Find<Image>(transform,"ListItemMod3/02/Bg", true),
		};
	}

	/// <summary>
	/// 数据初始化
	/// </summary>
	/// <param name="page">页数</param>
	public void InitUI(int page)
	{
		// Pages are zero-based: page 0 covers ids 1 to 6 and page 1 covers ids 7 to 12.
		int indexCount = page * 6;
		int length = Cfg.MonthPrivilege.GetPrivilegeCount ();
		int id = 0;
		for (int i = 0; i < 6; i++) 
		{
			// For example, page 1 with 8 privileges: slots 0 and 1 show ids 7 and 8, and slots 2
			// to 5 take the else branch.
			if(indexCount + i < length)
			{
				_nameText [i].gameObject.SetActive (true);
				_contentText [i].gameObject.SetActive (true);
				_iconImg [i].gameObject.SetActive (true);
				// Privilege ids start at 1, hence the +1.
				id = indexCount + i + 1;
				_iconImg [i].sprite = Cfg.MonthPrivilege.GetPrivilegeIconById (id);
				_nameText [i].text = Cfg.MonthPrivilege.GetPrivilegeNameById (id);
				_contentText [i].text = Cfg.MonthPrivilege.GetPrivilegeContentById (id);
				// Full opacity restores slots that an earlier page dimmed.
				_bgImg [i].color = new Color (1f, 1f, 1f, 1f);
				_iconImg [i].color = new Color (1f, 1f, 1f, 1f);
		
			}
			else
			{
				// The background stays visible at 20% alpha as an empty placeholder. The hidden
				// icon is dimmed too, which is why its alpha is reset when the slot is filled
				// again.
				_nameText [i].gameObject.SetActive (false);
				_contentText [i].gameObject.SetActive (false);
				_iconImg [i].gameObject.SetActive (false);
				_iconImg [i].color = new Color (1f, 1f, 1f, 0.2f);
				_bgImg [i].color = new Color (1f, 1f, 1f, 0.2f);
			}
		}
	}
}
