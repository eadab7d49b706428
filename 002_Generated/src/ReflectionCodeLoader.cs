/*
 * Loads the game's script assembly from raw bytes and drives it through reflection. The
 * constructor first makes sure no assembly named Assembly-CSharp is loaded yet, then loads the
 * bytes returned by FileStrategy.LoadDll into the current AppDomain. CreateInstance resolves type
 * names in that assembly. The invoke and lookup methods find public methods on the instances they
 * are given, and InvokeStaticMethod resolves its class through Type.GetType.
 */
using System;
using System.Reflection;

public class ReflectionCodeLoader : ICodeLoader {
    private Assembly _asm;
    public ReflectionCodeLoader() {
        Check();
        var assData = FileStrategy.LoadDll();
        _asm = AppDomain.CurrentDomain.Load(assData);
        if (_asm == null) {
            throw new Exception("Can't find assembly: Assembly-CSharp");
        }
    }
    /// <summary>
    /// Throws when an assembly with that name is already loaded; otherwise _asm stays null and the
    /// constructor goes on to load one.
    /// </summary>
    private void Check() {
        var assemblies = AppDomain.CurrentDomain.GetAssemblies();

        foreach (var ass in assemblies) {
            if (ass.GetName().Name == "Assembly-CSharp") {
                _asm = ass;
                break;
            }
        }

        if (_asm != null) {
            throw new Exception(
                "There already has assembly: Assembly-CSharp loaded!");
        }
    }

    public object CreateInstance(string type) {
        // The type must be given by its full name including the namespace; a null result from an
        // unknown name becomes an exception.
        var ins = _asm.CreateInstance(type);
        if (ins == null) {
            throw new Exception(string.Format("Can't find the type: {0}",
                type));
        }
        return ins;
    }

    public void Invoke(object instance, string method,
        params object[] methodParams) {
        var cls = instance.GetType();
        // GetMethod(string) sees public methods only and throws AmbiguousMatchException when the
        // name is overloaded.
        var clsMethd = cls.GetMethod(method);

        if (clsMethd == null) {
            throw new Exception(string.Format("Can't find the method: {0}.{1}",
                cls, method));
        }

        clsMethd.Invoke(instance, methodParams);
    }

    /// <summary>
    /// Returns the MethodInfo as an object so that InvokeCached can call it later without repeating
    /// the lookup.
    /// </summary>
    public object GetMethod(object instance, string method, int paramCount) {
        var cls = instance.GetType();
        var clsMethd = cls.GetMethod(method);

        if (clsMethd == null) {
            throw new Exception(string.Format("Can't find method: {0}.{1}",
                cls.FullName, method));
        }
        return clsMethd;
    }

    public void InvokeCached(object instance, object method,
        params object[] methodParams) {
        // An argument that is not a MethodInfo throws InvalidCastException at this cast; only null
        // reaches the check below.
        var clsMethod = (MethodInfo) method;

        if (clsMethod == null) {
            throw new Exception("the cached method is null!");
        }

        clsMethod.Invoke(instance, methodParams);
    }

    public void InvokeStaticMethod(string className, string funcName) {
        // Type.GetType with a name that is not assembly-qualified searches only the calling
        // assembly and mscorlib.
        Type t = Type.GetType(className);
        MethodInfo m = t.GetMethod(funcName, BindingFlags.Static | BindingFlags.Public);
        m.Invoke(null, null);
    }
}
