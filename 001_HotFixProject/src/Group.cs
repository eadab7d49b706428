using System.Collections.Generic;

/// <summary>
/// The entities a ManualSystem runs on (nothing in the game makes a group yet, so it stays empty).
/// </summary>
public class Group<TEntity> where TEntity : Entity
{
    private readonly List<TEntity> _entities = new List<TEntity>();

    public int count
    {
        get { return _entities.Count; }
    }

    public TEntity[] GetEntities()
    {
        return _entities.ToArray();
    }
}
