/*
 * Tracks which JDBehaviour instances belong to which GameObject and ticks those that implement
 * IUpdate. AddBehaviour files a behaviour under its gameObject and registers it for ticking, and
 * GetBehaviour looks it up by type. DestroyGameObject and a periodic sweep in Update remove
 * entries and stop the JDCoroutine routines keyed to those GameObjects. The single Instance is
 * created on first use.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the JDBehaviours attached to each GameObject (GetBehaviour, DestroyGameObject) and ticks the
/// registered IUpdate objects once per frame while their GameObject is active.
/// </summary>
public class JDBehaviourManager
{
    private static JDBehaviourManager _instance;

    public static JDBehaviourManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JDBehaviourManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Keys stay in the dictionary after Unity destroys their GameObject. Such a key then compares
    /// equal to null under Unity's ==, which is what the sweep in Update tests for.
    /// </summary>
    private readonly Dictionary<GameObject, List<JDBehaviour>> _behaviours =
        new Dictionary<GameObject, List<JDBehaviour>>(ReferenceEqualityComparer.Instance);

    private readonly List<IUpdate> _updates = new List<IUpdate>();
    /// <summary>
    /// _seenAlive holds the updates whose gameObject has been non-null at least once. _ticking is a
    /// reusable snapshot, so Update callbacks can register or unregister others without breaking
    /// the loop.
    /// </summary>
    private readonly HashSet<IUpdate> _seenAlive = new HashSet<IUpdate>();
    private readonly List<IUpdate> _ticking = new List<IUpdate>();

    public static void RegisterUpdateBehaviour(IUpdate behaviour)
    {
        Instance.AddUpdate(behaviour);
    }

    public static void UnregisterUpdateBehaviour(IUpdate behaviour)
    {
        Instance._updates.Remove(behaviour);
        Instance._seenAlive.Remove(behaviour);
    }

    private void AddUpdate(IUpdate behaviour)
    {
        // Null and duplicate registrations are ignored, so a behaviour passed to both AddBehaviour
        // and RegisterUpdateBehaviour still ticks once per frame.
        if (behaviour != null && !_updates.Contains(behaviour))
        {
            _updates.Add(behaviour);
        }
    }

    public void AddBehaviour(JDBehaviour behaviour)
    {
        List<JDBehaviour> list;
        if (!_behaviours.TryGetValue(behaviour.gameObject, out list))
        {
            list = new List<JDBehaviour>();
            _behaviours[behaviour.gameObject] = list;
        }
        list.Add(behaviour);
        IUpdate update = behaviour as IUpdate;
        if (update != null)
        {
            AddUpdate(update);
        }
    }

    public T GetBehaviour<T>(GameObject go) where T : JDBehaviour
    {
        List<JDBehaviour> list;
        if (go != null && _behaviours.TryGetValue(go, out list))
        {
            foreach (JDBehaviour b in list)
            {
                // Returns the first behaviour, in the order added, that is a T or derives from it.
                T t = b as T;
                if (t != null)
                {
                    return t;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Destroys go and forgets the behaviours on it and below it, with their coroutines.
    /// </summary>
    public void DestroyGameObject(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // Passing true makes GetComponentsInChildren include inactive children and go itself.
        // Every entry is forgotten before Object.Destroy, which only takes effect at the end of
        // the frame, so none of their updates tick in between.
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            Forget(t.gameObject);
        }
        Object.Destroy(go);
    }

    private void Forget(GameObject go)
    {
        List<JDBehaviour> list;
        if (_behaviours.TryGetValue(go, out list))
        {
            _behaviours.Remove(go);
            foreach (JDBehaviour b in list)
            {
                IUpdate update = b as IUpdate;
                if (update != null)
                {
                    _updates.Remove(update);
                    _seenAlive.Remove(update);
                }
            }
        }
        JDCoroutine.Instance.StopCoroutines(go);
    }

    /// <summary>
    /// Once per frame: ticks every IUpdate whose GameObject is active; one whose GameObject was
    /// alive and is now destroyed is dropped.
    /// </summary>
    public void Update()
    {
        _ticking.Clear();
        _ticking.AddRange(_updates);
        foreach (IUpdate u in _ticking)
        {
            GameObject go = u.gameObject;
            // An update whose gameObject has never been non-null stays registered and is just
            // skipped. Once it has been seen alive, a null gameObject unregisters it.
            if (go == null)
            {
                if (_seenAlive.Contains(u))
                {
                    UnregisterUpdateBehaviour(u);
                }
                continue;
            }
            _seenAlive.Add(u);
            if (!go.activeInHierarchy)
            {
                continue;
            }
            // An exception from one update is logged, and the remaining updates still run this
            // frame.
            try
            {
                u.Update();
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
        // drop entries of GameObjects destroyed some other way
        if (Time.frameCount % 60 == 0)
        {
            // Dead keys are collected first because Forget removes from _behaviours, which cannot
            // change while its Keys are being enumerated. At 60 frames per second this sweep runs
            // about once a second.
            List<GameObject> dead = null;
            foreach (GameObject go in _behaviours.Keys)
            {
                if (go == null)
                {
                    (dead ?? (dead = new List<GameObject>())).Add(go);
                }
            }
            if (dead != null)
            {
                dead.ForEach(Forget);
            }
        }
    }

    public void Clear()
    {
        _behaviours.Clear();
        _updates.Clear();
        _seenAlive.Clear();
    }
}
