/*
 * Builds payment entries for the UI from payment config, choosing currency and id sets by whether
 * the SDK reports an overseas build. The currency follows the SDK's app country and sets the price
 * symbol copied into each P_Pay. MonthCard is built once and cached, while PayList builds a fresh
 * array on every read. Both read Cfg.Payment, so its data must be loaded first, and a missing id
 * throws there.
 */
using System;

public static class PayConfig
{
    private static P_Pay[] _payList;
    private static P_Pay _monthCard;

    //充值币种
    public static PayCurrency PayType
    {
        get
        {
            // Domestic builds always use RMB, whatever the country.
            if (!PlatformSdk.GetInstance().IsOversea())
            {
                return PayCurrency.RMB;
            }
            //海外版 根据国家判断
            string str = PlatformSdk.GetInstance().GetAppCountry().ToUpper();
            switch (str)
            {
                case "US":
                    return PayCurrency.DOLLOR;
                case "HK":
                    return PayCurrency.HK;
                case "TW":
                    return PayCurrency.TW;
                case "JP":
                    return PayCurrency.JP;
                case "KR":
                    return PayCurrency.KR;
                case "TH":
                    return PayCurrency.TH;
                case "VN":
                    return PayCurrency.VN;
                case "ID":
                    return PayCurrency.ID;
                case "MY":
                    return PayCurrency.MY;
                case "SG":
                    return PayCurrency.SG;

            }

            // Overseas countries not listed above fall back to DOLLOR.
            return PayCurrency.DOLLOR;
        }
    }

    public static string GetSymbol()
    {
        switch (PayType)
        {
            case PayCurrency.RMB:
                return "￥";
            case PayCurrency.DOLLOR:
                return "$";
            case PayCurrency.HK:
                return "HK$";
            case PayCurrency.TW:
                return "NT$";
            case PayCurrency.JP:
                return "¥";
            case PayCurrency.KR:
                return "$";
            case PayCurrency.TH:
                return "฿";
            case PayCurrency.VN:
                return "đ";
            case PayCurrency.ID:
                return "Rp";
            case PayCurrency.MY:
                return "RM";
            case PayCurrency.SG:
                return "S$";

        }

        // Reached only for a currency not handled above.
        return "";
    }

    /// <summary>
    /// 月卡配置
    /// </summary>
    public static P_Pay MonthCard
    {
        get
        {
            // Built on the first read from payment 20071 and kept afterwards, so its symbol
            // reflects the currency at that first read.
            if (_monthCard == null)
            {
                var data = Cfg.Payment.GetData(20071);
                _monthCard = new P_Pay
                {
                    _id = data.id,
                    _name = data.name,
                    _price = data.GetPrice(),
                    _qua = data.qua,
                    _desc = data.desc,
                    _symbol = GetSymbol(),
                };
            }
            return _monthCard;
        }
    }

    /// <summary>
    /// 自定义充值配置数组
    /// </summary>
    public static P_Pay[] PayList
    {
        get
        {

            int[] ids = new int[0];
            // The id set depends only on the overseas flag; the overseas set also includes 20071,
            // the month card id.
            if (PlatformSdk.GetInstance().IsOversea())
            {
                ids = new[]
                {
                    20071, 20077, 20078, 20079, 20080, 20081
                };
            }
            else
            {
                ids = new[]
                {
                    20091, 20092, 20093, 20094, 20095, 20096
                };
            }

            // A new array replaces _payList on every read, so each caller gets its own freshly
            // built entries.
            _payList = new P_Pay[ids.Length];

            for (int i = 0; i < ids.Length; i++)
            {
                var index = ids[i];
                var data = Cfg.Payment.GetData(index);
                // Unlike MonthCard, these entries also carry _intimacy from the payment row.
                _payList[i] = new P_Pay
                {
                    _id = data.id,
                    _name = data.name,
                    _price = data.GetPrice(),
                    _qua = data.qua,
                    _desc = data.desc,
                    _symbol = GetSymbol(),
                    _intimacy = data.Get_Intimacy(),
                };
            }
            return _payList;
        }
    }

}
