/*
 * Describes one call by function name, with a success callback, an optional error callback, and
 * touch-blocking and loading flags.
 */
using System;

public class Request
{
    public string Func = "null";

    public Action<JDSocket, string> CallBack;

    public Action<string, Request> OnError;

    public bool IsBlockTouch;

    public bool IsLoading;

    public static Request Create(string func, Action<JDSocket, string> callback, Action<string, Request> onError = null)
    {
        // A null callback is replaced by an empty delegate, so CallBack is never null after
        // Create.
        Action<JDSocket, string> callBack = callback ?? new Action<JDSocket, string>(delegate
        {
        });
        Request result = new Request
        {
            Func = func,
            CallBack = callBack,
            OnError = onError
        };
        return result;
    }
}
