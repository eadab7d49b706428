using System;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;

/// <summary>
/// Finds the script method an ILRuntime cross-binding adaptor (MyAdaptor) forwards to.
/// </summary>
public static class AdaptHelper
{
    public class AdaptMethod
    {
        public string Name;
        public int ParamCount;
    }

    public static IMethod GetMethod(ILType type, AdaptMethod m)
    {
        IMethod method = type.GetMethod(m.Name, m.ParamCount);
        if (method == null)
        {
            throw new Exception(string.Format("Can't find the method: {0}.{1}/{2}", type, m.Name, m.ParamCount));
        }
        return method;
    }
}
