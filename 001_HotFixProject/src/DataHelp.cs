using System.Collections.Generic;

/// <summary>
/// Help topics (cfg_help), paged by id in ascending order.
/// </summary>
public class DataHelp
{
    Dictionary<int, cfg_help> _data = new Dictionary<int, cfg_help>();
    readonly List<int> _ids = new List<int>();

    public void Init(Dictionary<int, cfg_help> data)
    {
        _data = data;
        _ids.Clear();
        _ids.AddRange(data.Keys);
        _ids.Sort();
    }

    /// <summary>
    /// Throws for an unknown id.
    /// </summary>
    public cfg_help GetData(int id)
    {
        cfg_help data;
        if (!_data.TryGetValue(id, out data))
        {
            throw new KeyNotFoundException("can't find cfg_help, id = " + id);
        }
        return data;
    }

    /// <summary>
    /// The topic before id (the first topic when id is the first).
    /// </summary>
    public cfg_help GetBeforeData(int id)
    {
        int i = _ids.IndexOf(id);
        return GetData(_ids[i > 0 ? i - 1 : 0]);
    }

    /// <summary>
    /// The topic after id (the last topic when id is the last).
    /// </summary>
    public cfg_help GetNextData(int id)
    {
        int i = _ids.IndexOf(id);
        return GetData(_ids[i >= 0 && i < _ids.Count - 1 ? i + 1 : _ids.Count - 1]);
    }

    public int GetHelpLastIndex()
    {
        return _ids.Count > 0 ? _ids[_ids.Count - 1] : 0;
    }

    public string GetPreviousTitle(int id)
    {
        return GetBeforeData(id).title;
    }

    public string GetNextTitle(int id)
    {
        return GetNextData(id).title;
    }
}
