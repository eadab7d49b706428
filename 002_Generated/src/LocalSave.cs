/// <summary>
/// Groups four public string constants so callers share one spelling of each.
/// </summary>
public class LocalSave
{
    public const string LoginName = "loginName";
    public const string LoginPasswords = "loginPasswords";
    public const string LastServer = "lastServer";
    public const string Lang = "lang";
}
