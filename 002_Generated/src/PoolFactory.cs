using System;

/// <summary>
/// 对象池工厂
/// </summary>
public static class PoolFactory
{
    /// <summary>
    /// 池空时的扩充方式：One 每次新建一个，Double 新建与现有总数相同的数量
    /// </summary>
    public enum PoolExpandRule
    {
        One,
        Double,
    }

    /// <summary>
    /// create 新建元素；onGet 取出时调用；onPut 放回时调用（预建的元素也会经过 onPut）
    /// </summary>
    public static Pool<T> Create<T>(Func<T> create, Action<T> onGet, Action<T> onPut, int initSize)
    {
        return new Pool<T>(create, onGet, onPut, initSize);
    }
}
