/*
 * Keeps free items on a stack and grows it when Get finds it empty. onPut runs on every newly
 * created item as well as on each returned one, so free items always wait in the put-away state.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 对象池，由 PoolFactory.Create 创建
/// </summary>
public class Pool<T>
{
    private readonly Func<T> _create;
    private readonly Action<T> _onGet;
    private readonly Action<T> _onPut;
    private readonly Stack<T> _free = new Stack<T>();
    /// <summary>
    /// Number of items created since the last Clear; Double expansion uses it as the growth size.
    /// </summary>
    private int _total;

    public PoolFactory.PoolExpandRule ExpandRule { get; set; }

    /// <summary>
    /// 取出尚未放回的数量
    /// </summary>
    public int UsingCount { get; private set; }

    public Pool(Func<T> create, Action<T> onGet, Action<T> onPut, int initSize)
    {
        _create = create;
        _onGet = onGet;
        _onPut = onPut;
        ExpandRule = PoolFactory.PoolExpandRule.Double;
        Expand(initSize);
    }

    private void Expand(int count)
    {
        for (int i = 0; i < count; i++)
        {
            T item = _create();
            _total++;
            if (_onPut != null)
            {
                _onPut(item);
            }
            _free.Push(item);
        }
    }

    public T Get()
    {
        if (_free.Count == 0)
        {
            // E.g. initSize 4 with all taken: Double creates 4 more (total 8) and One creates 1;
            // Max keeps growth at least 1 for a pool that started empty or was cleared.
            Expand(ExpandRule == PoolFactory.PoolExpandRule.One ? 1 : Math.Max(1, _total));
        }
        T item = _free.Pop();
        UsingCount++;
        if (_onGet != null)
        {
            _onGet(item);
        }
        return item;
    }

    public void Put(T item)
    {
        if (_onPut != null)
        {
            _onPut(item);
        }
        _free.Push(item);
        // Put does not check where the item came from or whether it is already free; the count
        // only stops at zero.
        UsingCount = Math.Max(0, UsingCount - 1);
    }

    /// <summary>
    /// 丢掉空闲元素（Unity 对象会被销毁）；取出中的元素不再归池管理
    /// </summary>
    public void Clear()
    {
        while (_free.Count > 0)
        {
            object item = _free.Pop();
            var comp = item as UnityEngine.Component;
            if (comp != null)
            {
                UnityEngine.Object.Destroy(comp.gameObject);
            }
            else if (item is UnityEngine.Object && (UnityEngine.Object)item != null)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)item);
            }
        }
        // Items still taken out are no longer counted, so Double growth restarts from 1 after a
        // Clear.
        _total = 0;
        UsingCount = 0;
    }
}
