using System;
using System.Collections.Generic;

/// <summary>
/// 月卡: the monthly card (bought with real money through the platform) and its gold-priced award pack.
/// </summary>
[Serializable]
public class MonthCardInfo : UniqueModule
{
    /// <summary>
    /// Reply of getMonthCardInfo.
    /// </summary>
    public class P_MonthCard
    {
        public bool get_card;       // the card is active
        public bool get_reward;     // the award pack is already bought
        public long card_end_ts;
        public long award_end_ts;
        public string award_items;  // "id|count,…"
        public int origin_price;
        public int account_price;
        public int need_cost;       // gold still to spend before the pack can be bought
    }

    private P_MonthCard _info = new P_MonthCard();
    private Action _payCallback;

    public bool getCrad { get { return _info.get_card; } }
    public bool getReward { get { return _info.get_reward; } }
    public long leftTime { get { return _info.card_end_ts - TimeManager.ServerTimestamp; } }
    public long AwardLeftTime { get { return _info.award_end_ts - TimeManager.ServerTimestamp; } }
    public int originPrice { get { return _info.origin_price; } }
    public int accountPrice { get { return _info.account_price; } }
    public int needCost { get { return _info.need_cost; } }

    public List<RewardItem> awardList
    {
        get
        {
            var list = new List<RewardItem>();
            if (!string.IsNullOrEmpty(_info.award_items))
            {
                foreach (var s in _info.award_items.Split(','))
                {
                    if (s.Length > 0)
                        list.Add(new RewardItem(s));
                }
            }
            return list;
        }
    }

    public override void Begin()
    {
        // A finished payment is announced by the Recharge push; the card is re-read then.
        EventCenter.Instance.Push.AddListener((opcode, msg) =>
        {
            if (opcode != OpcodePush.Recharge)
                return;
            Action cb = _payCallback;
            _payCallback = null;
            Refresh(cb);
        });
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_MonthCard>("getMonthCardInfo", null, data =>
        {
            _info = data ?? new P_MonthCard();
            if (callback != null)
                callback();
        });
    }

    public bool CanBuyAward()
    {
        return _info.need_cost <= 0 && AwardLeftTime > 0 && !_info.get_reward;
    }

    /// <summary>
    /// Orders the card from the server and pays through the platform; callback runs after the
    /// Recharge push (the local platform does not pay, so its orders stay unpaid).
    /// </summary>
    public void BuyMonthCard(Action callback)
    {
        IPlatform plat = PlatformSdk.GetInstance();
        P_Pay pay = PayConfig.MonthCard;
        _payCallback = callback;
        Rpc.SendWithTouchBlocking<string>("buyPayItem", Json.ToJsonString(plat.getPlatformName(), pay._price * 100f, pay._id), orderId =>
        {
            plat.DoPay(SdkHelper.CreatePayData(orderId, pay._id.ToString(), pay.GetName(), pay.GetPrice(), 1));
        });
    }

    public void BuyAward(Action callback)
    {
        if (!new ItemGold(_info.account_price).CheckWithFalseHandle())
            return;
        Rpc.SendWithTouchBlocking<P_UseItem>("buyMonthCardAward", null, data =>
        {
            if (!string.IsNullOrEmpty(data.cost_items))
                Uinfo.Instance.AddItem(data.cost_items, false);
            if (!string.IsNullOrEmpty(data.get_items))
            {
                Uinfo.Instance.AddItem(data.get_items, true);
                MessageManager.ShowRewards(data.get_items);
            }
            Refresh(callback);
        });
    }
}
