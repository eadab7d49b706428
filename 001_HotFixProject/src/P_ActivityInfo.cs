/*
 * Plain holder of one activity: aid, startts/endts longs, three flags, a value map and reward
 * rows.
 */
using System.Collections.Generic;

public class P_ActivityInfo
{
    public int aid;
    public long startts;
    public long endts;
    public bool status;
    public bool can_get_reward;
    public bool get_all_reward;
    public Dictionary<string, object> avalue;
    public List<Dictionary<string, string>> rewards;
}
