/// <summary>
/// Component contract: an owner Entity, sibling lookup by integer index, and hooks for being added
/// and removed.
/// </summary>
public interface IComponent
{
    /// <summary>
    /// 所属Entity
    /// </summary>
    Entity owner { get; set; }

    T GetSibling<T>(int index) where T : class, IComponent;

    void OnAdded();

    void OnRemoved();
}
