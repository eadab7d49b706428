/// <summary>
/// Base for adaptors that wrap an interpreted ILTypeInstance: subclasses list their adapted methods
/// through GetAdaptMethods, and Invoke resolves one by index against the instance's type and runs
/// it through the stored AppDomain.
/// </summary>
public abstract class MyAdaptor : ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType {
    protected ILRuntime.Runtime.Intepreter.ILTypeInstance _instance;

    private AdaptHelper.AdaptMethod[] _methods;
    protected abstract AdaptHelper.AdaptMethod[] GetAdaptMethods();

    protected MyAdaptor(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILRuntime.Runtime.Intepreter.ILTypeInstance instance) {
        AppDomain = appdomain;
        _instance = instance;
    }

    protected ILRuntime.Runtime.Enviorment.AppDomain AppDomain {
        get;
        set;
    }

    public ILRuntime.Runtime.Intepreter.ILTypeInstance ILInstance {
        get { return _instance; }
        set { _instance = value; }
    }

    protected object Invoke(int index, params object[] p) {
        // Filled on the first Invoke rather than in the constructor, so GetAdaptMethods runs once
        // per adaptor.
        if (_methods == null)
            _methods = GetAdaptMethods();
        // Resolved on every call from the current instance's type, so a later ILInstance
        // replacement takes effect.
        var method = AdaptHelper.GetMethod(_instance.Type, _methods[index]);
        return AppDomain.Invoke(method, _instance, p);
    }
}
