using System;
using System.Collections.Generic;

/// <summary>
/// The set of entities of one kind; passes their component changes on to its collectors and groups.
/// </summary>
public class Context<TEntity> where TEntity : Entity
{
    private readonly List<TEntity> _entities = new List<TEntity>();
    private readonly Dictionary<Entity, Action<Entity, int>> _handlers = new Dictionary<Entity, Action<Entity, int>>();

    /// <summary>
    /// (entity, component index); index -1 when the entity was added or removed.
    /// </summary>
    public event Action<TEntity, int> OnEntityChanged;

    public int count
    {
        get { return _entities.Count; }
    }

    public void AddEntity(TEntity entity)
    {
        if (_entities.Contains(entity))
        {
            return;
        }
        _entities.Add(entity);
        Action<Entity, int> handler = (e, index) => Raise((TEntity)e, index);
        _handlers[entity] = handler;
        entity.OnComponentChanged += handler;
        Raise(entity, -1);
    }

    public void RemoveEntity(TEntity entity)
    {
        if (!_entities.Remove(entity))
        {
            return;
        }
        Action<Entity, int> handler;
        if (_handlers.TryGetValue(entity, out handler))
        {
            entity.OnComponentChanged -= handler;
            _handlers.Remove(entity);
        }
        Raise(entity, -1);
    }

    public bool HasEntity(TEntity entity)
    {
        return _entities.Contains(entity);
    }

    public TEntity[] GetEntities()
    {
        return _entities.ToArray();
    }

    /// <summary>
    /// A collector of the entities whose components at any of indices change.
    /// </summary>
    public Collector<TEntity> CreateCollector(params int[] indices)
    {
        return new Collector<TEntity>(this, indices);
    }

    /// <summary>
    /// A live group of the entities that have every component in indices.
    /// </summary>
    public Group<TEntity> GetGroup(params int[] indices)
    {
        return new Group<TEntity>(this, e => HasAll(e, indices));
    }

    public Group<TEntity> GetGroup(IMatcher<TEntity> matcher)
    {
        return new Group<TEntity>(this, matcher.Matches);
    }

    private static bool HasAll(TEntity e, int[] indices)
    {
        foreach (int i in indices)
        {
            if (!e.HasComponent(i))
            {
                return false;
            }
        }
        return true;
    }

    private void Raise(TEntity entity, int index)
    {
        if (OnEntityChanged != null)
        {
            OnEntityChanged(entity, index);
        }
    }
}
