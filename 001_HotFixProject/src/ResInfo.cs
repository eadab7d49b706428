/*
 * Holds the player's metal, crystal and energy counts and the tax record. Refresh replaces the
 * counts and subscribes, once, a push handler that overwrites all three values from a
 * comma-separated message. RefreshTax likewise hooks a per-second check once. That check refetches
 * the tax info whenever an hour has passed since last_ts and free collections remain below
 * MaxTaxCount.
 */
using System;

[Serializable]
public class ResInfo : UniqueModule
{
	public readonly int MaxTaxCount = 12;
	bool _hasInited;
	bool _hasInitedTax;
	public P_ResInfo Info { get; private set; }
	public P_Tax TaxInfo { get; private set; }

	public void Refresh(Action onFinish)
	{
		Rpc.Send<P_ResInfo>("getUserResource", null, resInfo =>
		{
			Info = resInfo;
			if (!_hasInited)
			{
				EventCenter.Instance.Push.AddListener(OnResChangeByPush);
				_hasInited = true;
			}
			EventCenter.Instance.UpdateResInfo.Broadcast(resInfo);
			if (onFinish != null)
				onFinish();
		});
	}

	private void OnResChangeByPush(int opCode, string data)
	{
		if (Info == null)
		{
			return;
		}
		if (opCode == 2019)
		{
			OnResChange(data);
		}
	}

	private void OnResChange(string data)
	{
		string[] fields = data.Split(',');
		// Only a well-formed triple such as "1500,800,300" is applied; anything else is ignored
		// and nothing is broadcast.
		if (fields.Length == 3)
		{
			Info.num_metal = long.Parse(fields[0]);
			Info.num_crystal = long.Parse(fields[1]);
			Info.num_energy = long.Parse(fields[2]);
			EventCenter.Instance.UpdateResInfo.Broadcast(Info);
		}
	}

	public long GetResNum(ResType type)
	{
		switch (type)
		{
			case ResType.Metal:
				return Info.num_metal;
			case ResType.Crystal:
				return Info.num_crystal;
			case ResType.Energy:
				return Info.num_energy;
			default:
				throw new Exception("Undefiend ResType: " + type);
		}
	}

	public void AddRes(ResType type, int num)
	{
		// A zero amount returns before the broadcast. A type outside the three cases changes
		// nothing but still broadcasts.
		if (num == 0)
		{
			return;
		}
		switch (type)
		{
			case ResType.Metal:
				Info.num_metal += num;
				break;
			case ResType.Crystal:
				Info.num_crystal += num;
				break;
			case ResType.Energy:
				Info.num_energy += num;
				break;
		}
		EventCenter.Instance.UpdateResInfo.Broadcast(Info);
	}

    public void Harvest(Action<P_HarvestTax> callback)
    {
        Rpc.SendWithTouchBlocking("gainTax", null, (P_HarvestTax data) =>
        {
            P_Item[] items = GlobalUtils.ParseItem(data.get_res);
            foreach (P_Item item in items)
            {
                // Item ids are cast straight to ResType, and ids that match no resource case fall
                // through the switch. Counts are added without broadcasts, so listeners get one
                // update after the loop.
                ResType type = (ResType)item.id;
                if (item.count != 0)
                    AddResWithoutBroadCast(type, item.count);
            }
            TaxInfo = data.u_tax;
            EventCenter.Instance.UpdateResInfo.Broadcast(Info);
            EventCenter.Instance.UpdateTaxInfo.Broadcast();
            if (callback != null)
                callback(data);
        });
    }
	public void RefreshTax(Action callback)
	{
		// Unlike GetGovTaxInfo, this does not broadcast UpdateTaxInfo.
		Rpc.SendWithTouchBlocking("getGovTaxInfo", null, (P_Tax data) =>
							{
								TaxInfo = data;
								if (!_hasInitedTax)
								{
									TimeManager.Instance.TimePassSecond += UpdateTaxCount;
									_hasInitedTax = true;
								}
								if (callback != null)
									callback();
							}
		);
	}
	public void GetGovTaxInfo(Action<P_Tax> callback)
	{
		Rpc.SendWithTouchBlocking("getGovTaxInfo", null, (P_Tax data) =>
			{
				TaxInfo = data;
				EventCenter.Instance.UpdateTaxInfo.Broadcast();
				if (callback != null)
					callback(data);
			}
		);
	}
	public void AddTaxCount(int count)
	{
		if (TaxInfo == null)
		{
			return;
		}
		TaxInfo.free_count += count;
		// Collections are capped: a free_count of 11 plus 3 becomes 12, and last_ts is cleared.
		if (TaxInfo.free_count > MaxTaxCount)
		{
			TaxInfo.free_count = MaxTaxCount;
			TaxInfo.last_ts = 0;
		}
		EventCenter.Instance.UpdateTaxInfo.Broadcast();
	}

	public void CreateEmpty()
	{
		Info = new P_ResInfo();
	}

	public void AddResWithoutBroadCast(ResType type, int num)
	{
		if (num == 0)
		{
			return;
		}
		switch (type)
		{
			case ResType.Metal:
				Info.num_metal += num;
				break;
			case ResType.Crystal:
				Info.num_crystal += num;
				break;
			case ResType.Energy:
				Info.num_energy += num;
				break;
		}
	}

	private void UpdateTaxCount(long ts)
	{
		// 当前时间 > 上次领取时间 + 一小时  并且 次数小于最大
		if (ts >= TaxInfo.last_ts + 3600 && TaxInfo.free_count < MaxTaxCount )
		{
			// With last_ts 10000 this fires from ts 13600 onward. The check repeats every second,
			// so requests continue until a reply's TaxInfo no longer meets the condition.
			GetGovTaxInfo(null);
		}
	}
}
