using System.Collections.Generic;

/// <summary>
/// Shows an object only while every reason to show it holds. Each caller switches its own flag
/// (e.g. 0 = icon unlocked, 1 = scene / server switch); a flag never set counts as on.
/// </summary>
public class ObjectOnOff : JDBehaviour
{
    private readonly Dictionary<int, bool> _flags = new Dictionary<int, bool>();

    /// <summary>True when all flags are on.</summary>
    public bool Value
    {
        get
        {
            foreach (var kv in _flags)
            {
                if (!kv.Value)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public void SetActive(bool active, int index)
    {
        _flags[index] = active;
        gameObject.SetActive(Value);
    }
}
