using System;
using System.Collections.Generic;

/// <summary>
/// The entities of a context that currently match a condition, kept up to date as components change.
/// </summary>
public class Group<TEntity> where TEntity : Entity
{
    private readonly Func<TEntity, bool> _matches;
    private readonly Context<TEntity> _context;
    private readonly List<TEntity> _entities = new List<TEntity>();
    private TEntity[] _cache;

    public Group(Context<TEntity> context, Func<TEntity, bool> matches)
    {
        _context = context;
        _matches = matches;
        foreach (TEntity e in context.GetEntities())
        {
            if (matches(e))
            {
                _entities.Add(e);
            }
        }
        context.OnEntityChanged += OnEntityChanged;
    }

    public int count
    {
        get { return _entities.Count; }
    }

    public TEntity[] GetEntities()
    {
        if (_cache == null)
        {
            _cache = _entities.ToArray();
        }
        return _cache;
    }

    private void OnEntityChanged(TEntity entity, int index)
    {
        bool match = _context.HasEntity(entity) && _matches(entity);
        bool has = _entities.Contains(entity);
        if (match && !has)
        {
            _entities.Add(entity);
            _cache = null;
        }
        else if (!match && has)
        {
            _entities.Remove(entity);
            _cache = null;
        }
    }
}
