/*
 * Routes each received NetMessage to a static handler by its opcode. Pushes, heartbeats, chat and
 * unknown opcodes do their work through the socket's RunInMainThread. Login, game and error
 * messages reach OnLogin, OnGame and OnError on whichever thread called OnMessageReceived.
 * Subscribers assign the public delegates, and Clear sets all six back to null.
 */
using System;

public static class MessageHandler
{
    public static Action<int, string> OnPush;

    public static Action<string> OnChat;

    public static Action OnErrorPush;

    public static Action<JDSocket, NetMessage> OnGame;

    public static Action<JDSocket, NetMessage> OnLogin;

    public static Action<JDSocket, NetMessage> OnError;

    private static void _OnGame(JDSocket socket, NetMessage message)
    {
        if (OnGame != null)
        {
            OnGame(socket, message);
        }
    }

    public static void OnMessageReceived(JDSocket socket, NetMessage message)
    {
        int opcode = message.Opcode;
        // The range check runs before the switch, so every opcode from 2000 to 2999 goes to
        // OnPush_, including 2000 and 2001.
        if (opcode >= 2000 && opcode < 3000)
        {
            OnPush_(socket, opcode, message);
            return;
        }
        switch (opcode)
        {
            case 1000:
                _OnError(socket, message);
                break;
            case 1001:
                OnHeartBeat(socket);
                break;
            default:
                if (opcode != 1021)
                {
                    if (opcode == 1100)
                    {
                        // Opcode 1100 is split by Index: -1 goes to OnLogin, and any other index
                        // goes to OnGame.
                        if (message.Index == -1)
                        {
                            _OnLogin(socket, message);
                        }
                        else
                        {
                            _OnGame(socket, message);
                        }
                    }
                    else
                    {
                        socket.RunInMainThread(delegate
                        {
                            // Any opcode not matched above shows an alert naming the opcode and
                            // the socket.
                            Alert.Ok("[{1}] undefined opcode.recv: {0}", new object[]
                            {
                                opcode,
                                socket
                            });
                        });
                    }
                }
                else
                {
                    _OnChat(socket, message);
                }
                break;
        }
    }

    private static void _OnLogin(JDSocket socket, NetMessage message)
    {
        if (OnLogin != null)
        {
            OnLogin(socket, message);
        }
    }

    private static void _OnError(JDSocket socket, NetMessage message)
    {
        if (OnError != null)
        {
            OnError(socket, message);
        }
    }

    private static void OnPush_(JDSocket socket, int opcode, NetMessage message)
    {
        // 2001 runs the socket's heartbeat-push handler and 2000 is an error push. Every other
        // push opcode hands its code and JSON text to OnPush on the main thread.
        if (opcode == 2001)
        {
            socket.RunInMainThread(new Action(socket.OnHeartBeatPush));
        }
        else if (opcode == 2000)
        {
            HandleErrorPush(socket, message);
        }
        else
        {
            socket.RunInMainThread(delegate
            {
                if (OnPush != null)
                {
                    OnPush(opcode, message.JsonString);
                }
            });
        }
    }

    public static void Clear()
    {
        OnPush = null;
        OnChat = null;
        OnErrorPush = null;
        OnLogin = null;
        OnGame = null;
        OnError = null;
    }

    private static void HandleErrorPush(JDSocket socket, NetMessage message)
    {
        string jsonString = message.JsonString;
        int errCode = BaseRpc.GetResultCode(jsonString);
        string errorInfo = BaseRpc.GetData(jsonString);
        // Result code -7 forces an exit. The socket ignores its next receive error, and once the
        // alert is confirmed the login id and session are cleared and OnErrorPush runs. Other
        // codes only show the alert.
        bool forceExit = errCode == -7;
        if (forceExit)
        {
            socket.IgnoreRecvErrorOnce();
        }
        socket.RunInMainThread(delegate
        {
            // Backslashes are stripped from the error data before it is translated.
            _AlertOk alertOk = Alert.Ok(Lang.TranslateJsonString(errorInfo.Replace("\\", string.Empty)));
            if (forceExit)
            {
                alertOk.SetCallback(delegate
                {
                    User.login_id = null;
                    User.login_session = null;
                    if (OnErrorPush != null)
                    {
                        OnErrorPush();
                    }
                });
            }
        });
    }

    private static void _OnChat(JDSocket socket, NetMessage message)
    {
        // The try covers only the scheduling of the callback. An exception thrown later by OnChat
        // inside the main-thread delegate is not caught here.
        try
        {
            socket.RunInMainThread(delegate
            {
                if (OnChat != null)
                {
                    OnChat(message.JsonString);
                }
            });
        }
        catch (Exception)
        {
        }
    }

    private static void OnHeartBeat(JDSocket socket)
    {
        socket.RunInMainThread(delegate
        {
            socket.OnHeartBeat();
        });
    }
}
