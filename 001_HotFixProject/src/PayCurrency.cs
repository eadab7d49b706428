/// <summary>
/// RMB is 0, so it is the default. Every other member is a foreign currency.
/// </summary>
public enum PayCurrency
{
        // 货币, 分本服货币和外服货币
        // 本服货币=RMB
        RMB,

        // 外服货币
        DOLLOR, //美元
        HK,     //港币
        TW,     //台币
        JP,     //日元
        KR,     //韩元
        TH,     //泰铢
        VN,     //越南盾
        ID,     //印尼盾
        MY,     //马来币
        SG     //新加坡币
}
