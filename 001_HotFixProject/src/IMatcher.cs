/// <summary>
/// Matcher over entities: an array of int indices plus a per-entity Matches test.
/// </summary>
public interface IMatcher<TEntity> where TEntity : Entity
{
    int[] indices { get; }

    bool Matches(TEntity entity);
}
