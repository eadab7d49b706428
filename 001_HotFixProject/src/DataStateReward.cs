using System.Collections.Generic;

/// <summary>
/// Country rank count rewards (cfg_state_reward): per rank type, the counts that give a reward.
/// </summary>
public class DataStateReward
{
    List<cfg_state_reward> _data = new List<cfg_state_reward>();

    public void Init(List<cfg_state_reward> data)
    {
        _data = data;
    }

    /// <summary>
    /// The reward counts of a rank type, ascending.
    /// </summary>
    public List<int> GetCountSteps(int type)
    {
        var steps = new List<int>();
        foreach (var row in _data)
        {
            if (row.type == type && !steps.Contains(row.count)) steps.Add(row.count);
        }
        steps.Sort();
        return steps;
    }

    /// <summary>
    /// Throws when the type has no reward at that count.
    /// </summary>
    public cfg_state_reward GetData(int type, int count)
    {
        foreach (var row in _data)
        {
            if (row.type == type && row.count == count) return row;
        }
        throw new KeyNotFoundException("can't find cfg_state_reward, type = " + type + " count = " + count);
    }
}
