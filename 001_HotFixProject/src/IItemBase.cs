/// <summary>
/// Adds or reduces the item itself, with one add variant that skips the broadcast.
/// </summary>
public interface IItemBase
{
    void AddSelf();
    void AddSelfWithoutBroadCast();
    void ReduceSelf();
}
