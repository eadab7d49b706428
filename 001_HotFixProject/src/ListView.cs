/*
 * Builds a scrolling or plain list of rows by cloning hidden template GameObjects. Create finds
 * the content Transform and the default model, and AddItemModel registers a template per row type.
 * AddItem and InsertItem clone the template GetModel picks, bind a new row object to the clone and
 * keep _listItems in the same order as the content's children. RemoveItem, RemoveItemAt and Clear
 * hide and destroy the clones but keep the models, so the list can be refilled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A list of rows made from an item model (a hidden template GameObject): AddItem&lt;T&gt; copies the
/// model into the content and binds a T row to the copy. Several row types may share one list, each
/// with its own model (AddItemModel).
/// </summary>
public class ListView
{
    public List<ListItem> _listItems = new List<ListItem>();

    public ScrollRect ScrollRect { get; private set; }

    public Transform Content { get; private set; }

    private readonly Dictionary<Type, GameObject> _models = new Dictionary<Type, GameObject>();
    private GameObject _defaultModel;

    public int Count
    {
        get { return _listItems.Count; }
    }

    /// <summary>
    /// root: a scroll view (content = its ScrollRect content or "Viewport/Content") or a plain
    /// container; the model is the first child of the content.
    /// </summary>
    public static ListView Create<T>(Transform root) where T : ListItem, new()
    {
        ScrollRect scrollRect = root.GetComponent<ScrollRect>();
        // Content is looked up in this order: the ScrollRect's content, a child at
        // Viewport/Content, a child named Content, then the first child of a root without a
        // ScrollRect, and otherwise the root itself.
        Transform content = scrollRect != null && scrollRect.content != null ? (Transform)scrollRect.content : null;
        if (content == null)
        {
            content = root.Find("Viewport/Content") ?? root.Find("Content");
        }
        if (content == null)
        {
            content = root.childCount > 0 && scrollRect == null ? root.GetChild(0) : root;
        }
        return Create<T>(scrollRect, content, null);
    }

    public static ListView Create<T>(ScrollRect scrollRect, Transform content = null, GameObject model = null) where T : ListItem, new()
    {
        var list = new ListView();
        list.ScrollRect = scrollRect;
        if (content == null && scrollRect != null)
        {
            content = scrollRect.content;
        }
        if (content == null && scrollRect != null)
        {
            content = scrollRect.transform;
        }
        list.Content = content;
        if (model == null && content != null)
        {
            // When no model is passed, the content's first child serves as the model, and an empty
            // content gets one from CreateModel.
            model = content.childCount > 0 ? content.GetChild(0).gameObject : CreateModel(content);
        }
        list._defaultModel = model;
        list.AddItemModel<T>(model);
        return list;
    }

    // a content without children gets an empty model
    private static GameObject CreateModel(Transform content)
    {
        Transform t = content.Find("Item");
        if (t != null)
        {
            return t.gameObject;
        }
        var go = new GameObject("Item", typeof(RectTransform));
        go.transform.SetParent(content, false);
        return go;
    }

    public void AddItemModel<T>(GameObject model) where T : ListItem
    {
        if (model == null)
        {
            return;
        }
        // The model is hidden so the template itself never shows as a row. A second call for the
        // same T replaces the earlier model.
        model.SetActive(false);
        _models[typeof(T)] = model;
    }

    private GameObject GetModel(Type type)
    {
        GameObject model;
        if (_models.TryGetValue(type, out model))
        {
            return model;
        }
        // a derived row type without its own model uses its base type's model
        for (Type t = type.BaseType; t != null && t != typeof(object); t = t.BaseType)
        {
            if (_models.TryGetValue(t, out model))
            {
                return model;
            }
        }
        // Falls back to the model set by Create when neither the type nor any of its base types
        // has one.
        return _defaultModel;
    }

    private T CreateItem<T>() where T : ListItem, new()
    {
        GameObject model = GetModel(typeof(T));
        Transform parent = Content != null ? Content : model.transform.parent;
        // Passing worldPositionStays as false keeps the model's local layout under the new parent.
        // The copy takes the model's name without Unity's (Clone) suffix and is activated, because
        // the model is inactive. Awake and then OnCreate run only after gameObject and ListView
        // are set.
        GameObject go = UnityEngine.Object.Instantiate(model, parent, false);
        go.name = model.name;
        go.SetActive(true);
        var item = new T();
        item.ListView = this;
        item.gameObject = go;
        item.Awake();
        item.OnCreate();
        return item;
    }

    public T AddItem<T>() where T : ListItem, new()
    {
        T item = CreateItem<T>();
        item.transform.SetAsLastSibling();
        _listItems.Add(item);
        return item;
    }

    public T InsertItem<T>(int index) where T : ListItem, new()
    {
        if (index >= _listItems.Count)
        {
            return AddItem<T>();
        }
        // An index at or past Count appends, and a negative index becomes 0. The new row takes the
        // sibling index of the row now at that index, pushing it and every later row down one
        // place.
        index = Math.Max(index, 0);
        T item = CreateItem<T>();
        item.transform.SetSiblingIndex(_listItems[index].transform.GetSiblingIndex());
        _listItems.Insert(index, item);
        return item;
    }

    public void RemoveItem(ListItem item)
    {
        // A row that is not in this list is left untouched.
        if (item != null && _listItems.Remove(item))
        {
            DestroyItem(item);
        }
    }

    public void RemoveItemAt(int index)
    {
        if (index < 0 || index >= _listItems.Count)
        {
            return;
        }
        ListItem item = _listItems[index];
        _listItems.RemoveAt(index);
        DestroyItem(item);
    }

    public void Clear()
    {
        foreach (ListItem item in _listItems)
        {
            DestroyItem(item);
        }
        _listItems.Clear();
    }

    private static void DestroyItem(ListItem item)
    {
        GameObject go = item.gameObject;
        if (go != null)
        {
            // The row is deactivated at once because Object.Destroy only finishes at the end of
            // the frame, so layout stops counting it now. Coroutines keyed to the row's GameObject
            // are stopped as well.
            go.SetActive(false);
            JDCoroutine.Instance.StopCoroutines(go);
            UnityEngine.Object.Destroy(go);
        }
    }
}
