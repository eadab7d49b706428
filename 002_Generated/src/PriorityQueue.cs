/*
 * Binary max-heap stored in a list: Push sifts the new item up, and Pop moves the last item to the
 * root and sifts it down, both in O(log n).
 */
using System.Collections.Generic;

/// <summary>
/// Binary heap: Top is the greatest element by the comparer (UpdateManager passes a reversed
/// comparer, so its Top is the earliest time).
/// </summary>
public class PriorityQueue<T>
{
    private readonly List<T> _heap = new List<T>();
    private readonly IComparer<T> _comparer;

    public PriorityQueue(IComparer<T> comparer = null)
    {
        _comparer = comparer ?? Comparer<T>.Default;
    }

    public int Count
    {
        get { return _heap.Count; }
    }

    public void Push(T item)
    {
        _heap.Add(item);
        int i = _heap.Count - 1;
        while (i > 0)
        {
            // The parent of i is (i-1)/2, e.g. index 4 gives 1; the children of i are 2i+1 and
            // 2i+2.
            int parent = (i - 1) / 2;
            // Stops on equal keys, so a new item never rises past an equal one above it.
            if (_comparer.Compare(_heap[i], _heap[parent]) <= 0) break;
            Swap(i, parent);
            i = parent;
        }
    }

    public T Top()
    {
        // Top and Pop on an empty queue throw from the List indexer.
        return _heap[0];
    }

    public T Pop()
    {
        T top = _heap[0];
        int last = _heap.Count - 1;
        // With one element this copies it onto itself and removes it, leaving the heap empty
        // before the loop.
        _heap[0] = _heap[last];
        _heap.RemoveAt(last);
        int i = 0;
        while (true)
        {
            int l = i * 2 + 1, r = l + 1, max = i;
            if (l < _heap.Count && _comparer.Compare(_heap[l], _heap[max]) > 0) max = l;
            if (r < _heap.Count && _comparer.Compare(_heap[r], _heap[max]) > 0) max = r;
            if (max == i) break;
            Swap(i, max);
            i = max;
        }
        return top;
    }

    public void Clear()
    {
        _heap.Clear();
    }

    private void Swap(int a, int b)
    {
        T t = _heap[a];
        _heap[a] = _heap[b];
        _heap[b] = t;
    }
}
