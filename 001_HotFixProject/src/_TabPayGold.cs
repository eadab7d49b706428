/*
 * Builds the payment tab: a list of purchase items cloned from a template, and a banner showing
 * the VIP shop level and experience progress. OnShow clears the old items, requests server info,
 * then builds one item per PayConfig entry. A push listener attached in Awake refreshes the banner
 * whenever VipShop data arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _TabPayGold: TabViewBase
{
	/// <summary>
	/// Filled in parallel with the cloned items and emptied by OnClear.
	/// </summary>
	List<P_Pay> _pays = new List<P_Pay>();
	Text _Intimacy;
	Slider _intimacyProc;
	Text _intimacyProcText;

	_PayItem _itemPfb;
	Transform _contentSys;
	public override void Awake()
	{
		base.Awake();
		_Intimacy = transform.Find<Text>("Banner/Text_intimacy", true);
		_intimacyProc = transform.Find<Slider>("Banner/Slider_intimacyProc", true);
		_intimacyProcText = transform.Find<Text>("Banner/Slider_intimacyProc/Text_intimacyProcText", true);
		// Template item that is cloned for each pay entry.
		_itemPfb = new _PayItem(transform.Find("Scroll View/Viewport/PayItemPref"));
		_contentSys = transform.Find<Transform>("Scroll View/Viewport/ContentSys", true);
		EventCenter.Instance.Push.AddListener((opcode,data)=>
			{
				if (opcode == (int)TELNENIXCmd.VipShop_Data)
				{
					Uinfo.Instance.VipShop.Refresh(Set_IntimacyInfo);
				}
			});
	}

	void SetPayItem()
	{
		//检查服务器信息
		MainContext.Instance.GetModule<ServerInfoOpen>().GetOrRequest((data) =>
			{
				P_Pay[] pays = PayConfig.PayList;
				for (int i = 0; i < pays.Length; i++)
				{
					// For this one entry, the name and description are overwritten only when all
					// four conditions hold. The change is made to the shared PayConfig array
					// itself.
					if (pays[i]._id == 20071 
						&& PlatformSdk.GetInstance().IsOversea()  &&data.review_server == 1 && PlatformSdk.GetInstance().GetPlatformOSType() == "ios")
					{
						pays[i]._name = Lang.Get("氪晶卡");
						pays[i]._desc = Lang.Get("可以获得300氪晶");
					}
				}
				for (int i = 0; i < pays.Length; i++)
				{
					_pays.Add(pays[i]);
					// Items are created inside the server-info callback, so the list stays empty
					// until that request completes.
					_PayItem item = new _PayItem(GameObject.Instantiate(_itemPfb.transform.gameObject, _contentSys).transform);
					item.transform.gameObject.SetActive(true);
					item.SetInfo(pays[i]);
					item.PlayEffect();
				}
					
			});

				
	}

	public void OnClear()
	{
		_pays.Clear();
		for (int i = 0; i < _contentSys.childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so the index loop sees a constant
			// childCount.
			UnityEngine.Object.Destroy(_contentSys.GetChild(i).gameObject);
		}
	}

	public override void OnShow()
	{
		OnClear();
		SetPayItem();
		Set_IntimacyInfo();
	}

	public void Set_IntimacyInfo()
	{
				var shopInfo = Uinfo.Instance.VipShop.GetShopInfo();
				_Intimacy.text = Lang.Get("亲密度") + " " + Lang.Get("Lv.") + shopInfo.shop_level;

				var lvData = Cfg.Shop.GetExp(shopInfo.shop_level + 1);
				_intimacyProcText.text = shopInfo.shop_exp + "/" + lvData;
				// The progress ratio is experience over the requirement of the next level. For
				// example, 150 experience with a requirement of 600 gives 0.25.
				_intimacyProc.value = ((float)shopInfo.shop_exp)/((float)lvData);
	}
			
}
