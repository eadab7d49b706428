using System;
using UnityEngine;
using System.Collections.Generic;

public class MainContext
{
    /// <summary>
    /// Lazily created by the Instance getter and reset to null by Destroy; the getter has no
    /// locking.
    /// </summary>
    private static MainContext _instance;

    /// <summary>
    /// Holds at most one module per type, keyed by the type it was created with, and only for
    /// modules that implement IUnique.
    /// </summary>
    protected readonly Dictionary<Type, IModule> uniqueModules = new Dictionary<Type, IModule>();

    public static MainContext Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MainContext();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Modules that are not IUnique are not stored here, so only the caller holds a reference to
    /// them.
    /// </summary>
    private void AddModuleIfUnique<T>(T module, Type t) where T : class, IModule
    {
        if (module is IUnique)
        {
            uniqueModules.Add(t, module);
        }
    }

    /// <summary>
    /// Unlike the generic overload, this does not check for an existing entry first, so a second
    /// IUnique module of the same type makes Dictionary.Add throw.
    /// </summary>
    public IModule CreateModule(Type type)
    {
        var newModule = (IModule) System.Activator.CreateInstance(type);
        // main is set before Begin so the module can reach the context while it starts up.
        newModule.main = this;
        AddModuleIfUnique(newModule, type);

        newModule.Begin();
        return newModule;
    }

    public T CreateModule<T>() where T : class, IModule, new()
    {
        var type = typeof (T);
        if (uniqueModules.ContainsKey(type))
            throw new Exception(type.Name + " is already existed");
        var newModule = System.Activator.CreateInstance<T>();
        newModule.main = this;
        AddModuleIfUnique(newModule, type);

        newModule.Begin();
        return newModule;
    }

    public bool HasModule<T>() where T : IModule, IUnique
    {
        var type = typeof(T);
        return uniqueModules.ContainsKey(type);

    }

    /// <summary>
    /// End runs before the entry is removed; an absent type is ignored.
    /// </summary>
    public void RemoveModule<T>() where T : IModule, IUnique
    {
        var type = typeof(T);
        if (uniqueModules.ContainsKey(type))
        {
            uniqueModules[type].End();
            uniqueModules.Remove(type);
        }
    }

    public void RemoveModule(IModule module)
    {
        // End is called even if the module was never registered.
        module.End();
        var type = module.GetType();
        if (module is IUnique)
        {
            if (uniqueModules.ContainsKey(type))
                uniqueModules.Remove(type);
        }
    }

    public T GetModule<T>() where T : class, IModule, IUnique, new()
    {
        IModule module;
        var type = typeof(T);
        if (!uniqueModules.TryGetValue(type, out module))
        {
            // On a miss, creates, registers and starts the module, so the first call returns a new
            // instance.
            return CreateModule<T>();
        }
        return module as T;
    }

    public void Update()
    {
    }

    public void CoroutineUpdate()
    {
    }

    public void Clear()
    {
        foreach (var module in uniqueModules.Values)
        {
            module.End();
        }
        uniqueModules.Clear();
    }

    /// <summary>
    /// If no instance exists yet, Instance creates one just so it can be cleared.
    /// </summary>
    public static void Destroy()
    {
        Instance.Clear();
        _instance = null;
    }
}
