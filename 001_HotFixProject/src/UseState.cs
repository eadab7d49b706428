/// <summary>
/// What the use button of a bag item does.
/// </summary>
public enum UseState
{
    None = 0,
    Use = 1,
    Unlock = 2,
    Quick = 3,
}
