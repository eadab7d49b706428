using System;

/// <summary>
/// Picks the hot-fix code loader by Type and keeps one for the whole run: the hot-fix assembly
/// can be loaded only once, so a restarted __Game__ gets the same loader back.
/// </summary>
public class CodeLoader
{
    public enum CodeLoaderType
    {
        None,
        ILRuntime,
        Reflection
    }

    public static CodeLoaderType Type = CodeLoaderType.None;

    private static CodeLoader _instance;
    private readonly ICodeLoader _loader;

    private CodeLoader(ICodeLoader loader)
    {
        _loader = loader;
    }

    public static CodeLoader Instance()
    {
        if (_instance == null)
        {
            switch (Type)
            {
                case CodeLoaderType.Reflection:
                    _instance = new CodeLoader(new ReflectionCodeLoader());
                    break;
                case CodeLoaderType.ILRuntime:
                    throw new NotSupportedException("ILRuntime code loader is not part of this build");
                default:
                    throw new Exception("Undefined code loader type: " + Type);
            }
        }
        return _instance;
    }

    public object CreateInstance(string type)
    {
        return _loader.CreateInstance(type);
    }

    public object GetMethod(object instance, string method, int paramCount)
    {
        return _loader.GetMethod(instance, method, paramCount);
    }

    public void Invoke(object instance, string method, params object[] methodParams)
    {
        _loader.Invoke(instance, method, methodParams);
    }

    public void InvokeCached(object instance, object method, params object[] methodParams)
    {
        _loader.InvokeCached(instance, method, methodParams);
    }
}
