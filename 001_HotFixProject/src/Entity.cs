using System;
using System.Collections.Generic;

/// <summary>
/// An entity of the battle ECS: components stored by slot index. Adding, removing or reporting a
/// change of a component raises OnComponentChanged (its Context forwards it to collectors/groups).
/// </summary>
public class Entity
{
    private readonly Dictionary<int, object> _components = new Dictionary<int, object>();

    /// <summary>
    /// (entity, component index) after a component was added, removed or modified.
    /// </summary>
    public event Action<Entity, int> OnComponentChanged;

    public bool HasComponent(int index)
    {
        return _components.ContainsKey(index);
    }

    public T GetComponent<T>(int index) where T : class
    {
        object component;
        _components.TryGetValue(index, out component);
        return component as T;
    }

    public int[] GetComponentIndices()
    {
        return new List<int>(_components.Keys).ToArray();
    }

    public void AddComponent(int index, object component)
    {
        if (_components.ContainsKey(index))
        {
            throw new Exception(GetType().Name + " already has a component at " + index);
        }
        _components[index] = component;
        IComponent c = component as IComponent;
        if (c != null)
        {
            c.owner = this;
            c.OnAdded();
        }
        Changed(index);
    }

    public void RemoveComponent(int index)
    {
        object component;
        if (!_components.TryGetValue(index, out component))
        {
            return;
        }
        _components.Remove(index);
        IComponent c = component as IComponent;
        if (c != null)
        {
            c.OnRemoved();
        }
        Changed(index);
    }

    public void ComponentModified(int index, object component)
    {
        Changed(index);
    }

    private void Changed(int index)
    {
        if (OnComponentChanged != null)
        {
            OnComponentChanged(this, index);
        }
    }

    /// <summary>
    /// Makes (does not add) a component for slot index.
    /// </summary>
    public virtual T CreateComponent<T>(int index) where T : class
    {
        return (T)Activator.CreateInstance(typeof(T));
    }

    /// <summary>
    /// Removes every component; subclasses free their scene objects first.
    /// </summary>
    public virtual void InternalDestroy()
    {
        foreach (int index in GetComponentIndices())
        {
            RemoveComponent(index);
        }
        OnComponentChanged = null;
    }
}
