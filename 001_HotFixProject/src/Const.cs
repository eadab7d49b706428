/// <summary>
/// Constant groups.
/// </summary>
public class Const
{
    /// <summary>
    /// Talent (robot buff) kinds, cfg_talent.type and P_TalentInfo.talent.
    /// </summary>
    public static class TalentQuaType
    {
        public const int RES = 1;
        public const int TECH = 2;
    }
}
