/// <summary>
/// Loads the hot-fix code and reaches its types and methods by name.
/// </summary>
public interface ICodeLoader
{
    object CreateInstance(string type);
    void Invoke(object instance, string method, params object[] methodParams);
    object GetMethod(object instance, string method, int paramCount);
    void InvokeCached(object instance, object method, params object[] methodParams);
    void InvokeStaticMethod(string className, string funcName);
}
