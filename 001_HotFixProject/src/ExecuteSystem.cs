/*
 * Base for reactive systems that work from a Collector. Each Execute filters the collected
 * entities into a reused buffer and clears the collector. It calls the subclass Execute only when
 * something passed the filter, then empties the buffer. Activate, Deactivate and Clear are
 * forwarded to the collector.
 */
using System.Collections.Generic;

public abstract class ExecuteSystem<TEntity> : IExecuteSystem where TEntity : Entity
{
    readonly Collector<TEntity> _collector;
    readonly List<TEntity> _buffer;

    protected abstract Collector<TEntity> GetTrigger(Context<TEntity> context);

    protected abstract bool Filter(TEntity entity);

    protected abstract void Execute(List<TEntity> entities);

    protected ExecuteSystem(Context<TEntity> context)
    {
        // GetTrigger is abstract and called from the base constructor, so the override runs before
        // the subclass constructor body and cannot rely on fields set there.
        _collector = GetTrigger(context);
        _buffer = new List<TEntity>();
    }
    protected ExecuteSystem(Collector<TEntity> collector)
    {
        _collector = collector;
        _buffer = new List<TEntity>();
    }

    public void Activate()
    {
        _collector.Activate();
    }

    public void Deactivate()
    {
        _collector.Deactivate();
    }

    public virtual void Clear()
    {
        _collector.ClearCollectedEntities();
    }

    public void Execute()
    {
        if (_collector.count != 0)
        {
            foreach (var e in _collector.collectedEntities)
            {
                if (Filter(e))
                {
                    _buffer.Add(e);
                }
            }

            // The collector is cleared even when Filter rejected everything, so rejected entities
            // are not seen again unless they are collected anew.
            _collector.ClearCollectedEntities();
            if (_buffer.Count != 0)
            {
                Execute(_buffer);
                _buffer.Clear();
            }
        }
    }
}
