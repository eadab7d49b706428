/// <summary>
/// Talent (robot) kinds (P_TalentInfo.talent); the values are Const.TalentQuaType's.
/// </summary>
public enum TalentType
{
    Res = Const.TalentQuaType.RES,
    Tech = Const.TalentQuaType.TECH,
}
