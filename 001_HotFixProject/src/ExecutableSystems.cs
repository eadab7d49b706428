/*
 * Composite system that forwards Activate, Deactivate, Clear and Execute to each child in the
 * order they were added.
 */
using System.Collections.Generic;

public class ExecutableSystems : IExecuteSystem
{
    protected readonly List<IExecuteSystem> _executeSystems;

    public ExecutableSystems()
    {
        _executeSystems = new List<IExecuteSystem>();
    }

    /// <summary>
    /// Returns this so calls can be chained, as in Add(a).Add(b). A null argument is skipped,
    /// because the as-cast yields null.
    /// </summary>
    public ExecutableSystems Add(IExecuteSystem system)
    {
        IExecuteSystem executeSystem = system as IExecuteSystem;
        if (executeSystem != null)
        {
            _executeSystems.Add(executeSystem);
        }

        return this;
    }

    public void Activate()
    {
        for (int i = 0; i < _executeSystems.Count; i++)
        {
            _executeSystems[i].Activate();
        }
    }

    public void Deactivate()
    {
        for (int i = 0; i < _executeSystems.Count; i++)
        {
            _executeSystems[i].Deactivate();
        }
    }

    public void Clear()
    {
        for (int i = 0; i < _executeSystems.Count; i++)
        {
            _executeSystems[i].Clear();
        }
    }

    public void Execute()
    {
        for (int i = 0; i < _executeSystems.Count; i++)
        {
            _executeSystems[i].Execute();
        }
    }
}
