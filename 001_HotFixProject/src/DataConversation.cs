using System.Collections.Generic;

/// <summary>
/// Dialogue lines of the novice guide (cfg_dialogue), keyed by id.
/// </summary>
public class DataConversation
{
    Dictionary<int, cfg_dialogue> _data = new Dictionary<int, cfg_dialogue>();

    public void Init(Dictionary<int, cfg_dialogue> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an unknown id.
    /// </summary>
    public cfg_dialogue GetConversationData(int id)
    {
        cfg_dialogue data;
        if (!_data.TryGetValue(id, out data))
        {
            throw new KeyNotFoundException("can't find cfg_dialogue, id = " + id);
        }
        return data;
    }
}
