/*
 * Caches the radar shop's state and goods from getRadarShopInfo, and applies forced refreshes and
 * purchases locally. Refresh must complete before ForcedRefresh or GetTimes is used, because
 * _shopInfo is null until then.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class RadarShopInfo : UniqueModule
{
	VRadarShop _shopInfo;
	List<P_RadarShopItem> _sellInfo;
	int ts;
	public void Refresh(Action callback)
	{
		Rpc.Send<RadarShopStatus>("getRadarShopInfo", null, data =>
		{ 
			_shopInfo = data.shop_info; 
			_shopInfo.shop_exp = data.shop_info.shop_exp; 
			_shopInfo.shop_level = data.shop_info.shop_level;

			_sellInfo = data.sell_info; 
			// Keeps the shop's next refresh timestamp for GetRefreshTime.
			ts = data.shop_info.next_refresh_ts; 
			if (callback != null) 
				callback();
		});
	}
	public void ForcedRefresh(Action callback)
	{
		Action<List<P_RadarShopItem>> r = data =>
		{
			_sellInfo = data;
			// The reply carries only the new goods, so the remaining refresh count and a fixed 10
			// gold are adjusted locally.
			_shopInfo.refresh_times--;
            Uinfo.Instance.Player.AddGold(-10);
			if (callback != null) 
				callback();
		};
		Rpc.Send ("refreshForce", null, r);
	}
	public void BuyShopItem(int id, Action callback = null)
	{
		Action<P_RadarReward> r = data =>
		{
            // A non-empty get_item means an item reward: the item is added, cost_item is spent and
            // the rewards are shown. Otherwise the purchase was a radar, which
            // P_RadarReward.OnToObject has already buffered for AddRadar to take.
            if (!string.IsNullOrEmpty(data.get_item))
            {
                Uinfo.Instance.AddItem(data.get_item, true, false);
                Uinfo.Instance.AddItem(data.cost_item, false, false);
                MessageManager.ShowRewards(data.get_item);
            }
            else
            {
                Uinfo.Instance.Radar.AddRadar(data.radar.radar_id);
                Uinfo.Instance.AddItem(data.cost_item, false, false);
                DialogManager.Show<_D_GetRadarItem>().OnShow(data.radar);
            }
            EventCenter.Instance.BuyRadar.Broadcast();
		};
		Rpc.SendWithTouchBlocking("buyRadarShopItem", Json.ToJsonString(id), r);
	}
	public List<P_RadarShopItem> GetShopItems()
	{
		return _sellInfo;
	}
	public VRadarShop GetVRadarShop()
	{
		return _shopInfo;
	}
	public int GetRefreshTime()
	{
		return ts;
	}
	public int GetTimes()
	{
		return _shopInfo.refresh_times;
	}
}
public class RadarShopStatus
{
	public VRadarShop shop_info;
	public List<P_RadarShopItem> sell_info;
}
// info_Shop
// table : v_radar_shop
public class VRadarShop
{
	public int uid;
	public int next_refresh_ts;
	public int refresh_times;
	public int need_refresh;
	public int shop_exp;
	public int shop_level;
}
// table : radar_shop_goods
public class P_RadarShopItem
{
	public int id;
	public int type;
}
public class P_RadarReward : IProtocolPostprocess{
	public bool sold_out;
	public string get_item;
	public string cost_item;
	public P_RadarInfo radar;

	/// <summary>
	/// Runs after deserialization and buffers a non-empty radar in Temp for the AddRadar call that
	/// follows.
	/// </summary>
	public void OnToObject ()
	{
		if (radar != null && Uinfo.Instance !=null && !radar.IsEmpty ())
		{
			Uinfo.Instance.Temp.PushRadarInfo (radar);
		}
	}
}
