using UnityEngine;

/// <summary>
/// Whole-second ticker: PerSecond is true when at least one second passed since the last tick, and
/// DeltaTime is then the number of whole seconds that passed.
/// </summary>
public class JDTimer
{
    private float _last = -1f;

    /// <summary>
    /// delay: seconds before the first tick.
    /// </summary>
    public JDTimer(int delay)
    {
        _delay = delay;
    }

    private readonly int _delay;

    public int DeltaTime { get; private set; }

    public bool PerSecond()
    {
        float now = Time.realtimeSinceStartup;
        if (_last < 0f)
        {
            _last = now + _delay - 1f;
            DeltaTime = 0;
            return false;
        }
        int seconds = (int)(now - _last);
        if (seconds < 1)
        {
            return false;
        }
        _last += seconds;
        DeltaTime = seconds;
        return true;
    }
}
