/*
 * Gathers the entities of one context whose watched component indices changed, by subscribing to
 * the context's OnEntityChanged while active. Each entity is kept once, in first-change order. The
 * constructor activates it at once, and Deactivate unsubscribes and empties the collection. A
 * consumer clears it with ClearCollectedEntities after processing.
 */
using System.Collections.Generic;

/// <summary>
/// While active, collects (once each) the entities of a context whose watched components changed.
/// </summary>
public class Collector<TEntity> where TEntity : Entity
{
    private readonly Context<TEntity> _context;
    private readonly int[] _indices;
    private readonly HashSet<TEntity> _set = new HashSet<TEntity>();
    private bool _active;

    public readonly List<TEntity> collectedEntities = new List<TEntity>();

    public Collector(Context<TEntity> context, params int[] indices)
    {
        _context = context;
        _indices = indices ?? new int[0];
        Activate();
    }

    public int count
    {
        get { return collectedEntities.Count; }
    }

    public void Activate()
    {
        if (!_active)
        {
            _active = true;
            _context.OnEntityChanged += OnEntityChanged;
        }
    }

    public void Deactivate()
    {
        if (_active)
        {
            _active = false;
            _context.OnEntityChanged -= OnEntityChanged;
        }
        ClearCollectedEntities();
    }

    public void ClearCollectedEntities()
    {
        collectedEntities.Clear();
        _set.Clear();
    }

    private void OnEntityChanged(TEntity entity, int index)
    {
        // A negative index or an empty index list collects any change; e.g. indices {2, 5} skip
        // index 3 but take 5 or -1.
        if (index >= 0 && _indices.Length > 0 && System.Array.IndexOf(_indices, index) < 0)
        {
            return;
        }
        if (_set.Add(entity))
        {
            collectedEntities.Add(entity);
        }
    }
}
