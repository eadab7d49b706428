/// <summary>
/// CLRBindingTestClass 用来带出委托绑定的监听接口
/// </summary>
public class PririLio
{
    /// <summary>
    /// Declares two Action2 overloads: three object arguments, or one.
    /// </summary>
    public interface IListener
    {
        void Action2(object arg0, object arg1, object arg2);
        void Action2(object arg0);
    }
}
