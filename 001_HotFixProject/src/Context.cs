using System;
using System.Collections.Generic;

/// <summary>
/// The set of entities of one kind; passes their component changes on to its collectors.
/// </summary>
public class Context<TEntity> where TEntity : Entity
{
    private readonly List<TEntity> _entities = new List<TEntity>();

    /// <summary>
    /// (entity, component index); index -1 when the entity was added or removed.
    /// </summary>
    public event Action<TEntity, int> OnEntityChanged;

    public void AddEntity(TEntity entity)
    {
        if (_entities.Contains(entity))
        {
            return;
        }
        _entities.Add(entity);
        entity.OnComponentChanged += OnComponentChanged;
        Raise(entity, -1);
    }

    public void RemoveEntity(TEntity entity)
    {
        if (!_entities.Remove(entity))
        {
            return;
        }
        entity.OnComponentChanged -= OnComponentChanged;
        Raise(entity, -1);
    }

    /// <summary>
    /// A collector of the entities whose components at any of indices change.
    /// </summary>
    public Collector<TEntity> CreateCollector(params int[] indices)
    {
        return new Collector<TEntity>(this, indices);
    }

    private void OnComponentChanged(Entity entity, int index)
    {
        Raise((TEntity)entity, index);
    }

    private void Raise(TEntity entity, int index)
    {
        if (OnEntityChanged != null)
        {
            OnEntityChanged(entity, index);
        }
    }
}
