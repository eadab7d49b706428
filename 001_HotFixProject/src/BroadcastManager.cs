/// <summary>
/// Server broadcasts (push 2010): the text is shown as a hint once the game has finished loading.
/// </summary>
public static class BroadcastManager
{
    private static EventCenter _listening;

    public static void Init()
    {
        // EventCenter is rebuilt after a logout, so listen again on the new one
        if (_listening == EventCenter.Instance)
        {
            return;
        }
        _listening = EventCenter.Instance;
        _listening.Push.AddListener(OnPush);
    }

    private static void OnPush(int opcode, string msg)
    {
        if (opcode != OpcodePush.PUSH_BROADCAST || string.IsNullOrEmpty(msg))
        {
            return;
        }
        MessageManager.Show("{0}", Lang.TranslateJsonString(msg.Trim('"')));
    }
}
