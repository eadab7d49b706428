/// <summary>
/// References the three-argument and one-argument Action2 calls on an IListener-typed local
/// variable.
/// </summary>
class CLRBindingTestClass
{
    /// <summary>
    /// 验证Add_前缀规则，可强制带出没用到的方法
    /// </summary>
    public static void RegisterMethodDelegate()
    {
        global::PririLio.IListener cnt = null;


        cnt.Action2(null, null, null);


        cnt.Action2(null);
    }
}
