using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// One row of a ListView: a plain class bound to a copy of the list's item model. ListView.AddItem
/// creates it, sets gameObject and calls Awake then OnCreate; a row may also be bound by hand
/// (new X { gameObject = go } then OnCreate()).
/// </summary>
public class ListItem : IComparable
{
    public GameObject gameObject { get; set; }

    public Transform transform
    {
        get { return gameObject != null ? gameObject.transform : null; }
    }

    /// <summary>
    /// The list that made this row (null for a row bound by hand).
    /// </summary>
    public ListView ListView { get; set; }

    public virtual void Awake()
    {
    }

    public virtual void OnCreate()
    {
    }

    public virtual int CompareTo(object obj)
    {
        return 0;
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    /// <summary>
    /// Takes this row out of its list and destroys it.
    /// </summary>
    public void RemoveFromList()
    {
        if (ListView != null)
        {
            ListView.RemoveItem(this);
        }
        else if (gameObject != null)
        {
            Object.Destroy(gameObject);
        }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public static implicit operator bool(ListItem item)
    {
        return item != null && item.gameObject != null;
    }
}
