/// <summary>
/// String constants that name configuration keys, each value equal to its field name.
/// </summary>
public class SDKConfigKey
{
    public const string Oversea = "Oversea";
    public const string NeedSdkExit = "NeedSdkExit";
    public const string CoverRelogin = "CoverRelogin";
    public const string LogoType = "LogoType";
}
