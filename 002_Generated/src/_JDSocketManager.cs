/*
 * Owns a fixed array of JDSocket objects, each with its own HeartBeat, created in Awake with a
 * count set in the inspector. It forwards Unity's Update and pause events to each socket.
 * ClearAllSockets closes connected sockets and replaces the whole array with new idle ones, so
 * references taken from GetSocket before that still point to the old objects.
 */
using System;
using UnityEngine;

public class _JDSocketManager : MonoBehaviour
{
    private JDSocket[] _sockets;

    [SerializeField]
    private int _socketNum = 1;

    public static _JDSocketManager Instance
    {
        get;
        set;
    }

    public JDSocket DefaultSocket
    {
        get
        {
            return GetSocket(0);
        }
    }

    private void Awake()
    {
        Instance = this;
        // Sockets must not exist yet when Awake runs.
        Debug.Assert(_sockets == null, string.Empty);
        CreateIdleSockets();
    }

    private void OnApplicationQuit()
    {
    }

    private void CreateIdleSockets()
    {
        _sockets = new JDSocket[_socketNum];
        for (int i = 0; i < _socketNum; i++)
        {
            _sockets[i] = new JDSocket("socket_" + i, new HeartBeat());
        }
    }

    public void Update()
    {
        if (_sockets == null)
        {
            return;
        }
        var array = _sockets;
        foreach (JDSocket socket in array)
        {
            socket.Update();
        }
    }

    public void OnApplicationPause(bool pause)
    {
        if (_sockets == null)
        {
            return;
        }
        var array = _sockets;
        foreach (JDSocket socket in array)
        {
            socket.OnApplicationPause(pause);
        }
    }

    public void ClearAllSockets()
    {
        if (_sockets == null)
        {
            return;
        }
        var array = _sockets;
        foreach (JDSocket socket in array)
        {
            if (socket.IsConnected())
            {
                socket.Close(null);
            }
        }
        CreateIdleSockets();
    }

    /// <summary>
    /// Throws if Awake has not created the array. An index outside 0 to _socketNum-1 throws from
    /// the array access.
    /// </summary>
    public JDSocket GetSocket(int index)
    {
        if (_sockets == null)
        {
            throw new Exception("Should create sockets first!");
        }
        return _sockets[index];
    }

    private void OnDestroy()
    {
        ClearAllSockets();
        Instance = null;
    }
}
