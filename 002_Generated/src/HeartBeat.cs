using UnityEngine;

/// <summary>
/// Keeps a socket alive: sends opcode 1 every Interval seconds while connected. A heartbeat left
/// unanswered (reply 1001, or a server push 2001) for Timeout seconds fails the connection with
/// ERR_HEART_BEAT_FAILED.
/// </summary>
public class HeartBeat
{
    public const int OPCODE = 1;
    public float Interval = 5f;
    public float Timeout = 20f;

    private float _lastSend;
    private float _pendingSince = -1f;

    /// <summary>
    /// Called on (re)connect and on resume, so time spent paused is not counted.
    /// </summary>
    public void Reset()
    {
        _lastSend = Time.realtimeSinceStartup;
        _pendingSince = -1f;
    }

    public void Update(JDSocket socket)
    {
        float now = Time.realtimeSinceStartup;
        if (_pendingSince >= 0f && now - _pendingSince > Timeout)
        {
            _pendingSince = -1f;
            socket.OnNetError(NetworkError.ERR_HEART_BEAT_FAILED, "心跳失败");
            return;
        }
        if (now - _lastSend >= Interval)
        {
            _lastSend = now;
            if (_pendingSince < 0f)
            {
                _pendingSince = now;
            }
            socket.SendFrame(0, OPCODE, "[]");
        }
    }

    public void OnReply()
    {
        _pendingSince = -1f;
    }
}
