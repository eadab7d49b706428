/// <summary>
/// Push opcodes of the pay screens; the values are OpcodePush's.
/// </summary>
public enum TELNENIXCmd
{
    VipShop_Data = OpcodePush.Recharge,
}
