using System.Collections.Generic;

/// <summary>
/// Reuses List&lt;T&gt; instances: Get hands out an empty list, Release clears it and keeps it for the next Get.
/// </summary>
public static class ListPool<T>
{
    private static readonly Stack<List<T>> _pool = new Stack<List<T>>();

    public static List<T> Get()
    {
        return _pool.Count > 0 ? _pool.Pop() : new List<T>();
    }

    public static void Release(List<T> list)
    {
        if (list == null)
        {
            return;
        }
        list.Clear();
        if (!_pool.Contains(list))
        {
            _pool.Push(list);
        }
    }
}
