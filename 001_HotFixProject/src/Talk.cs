/// <summary>
/// Chat constants.
/// </summary>
public class Talk
{
    /// <summary>
    /// Chat channel of a message (P_Chat.channel).
    /// </summary>
    public enum TalkChannel
    {
        world = 1,
        state = 2,
        group = 3,
    }
}
