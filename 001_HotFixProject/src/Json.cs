using LitJson;

/// <summary>
/// RPC parameter strings: the arguments in order as one JSON array, e.g. ToJsonString(3, "a") → [3,"a"].
/// </summary>
public static class Json
{
    public static string ToJsonString(params object[] args)
    {
        if (args == null || args.Length == 0)
        {
            return "[]";
        }
        return JsonMapper.ToJson(args);
    }
}
