/// <summary>
///     模块接口，模块可以用来完成子功能的初始化和清理
/// </summary>
public interface IModule
{
    // context
    MainContext main { get; set; }

    // 模块开始
    void Begin();

    // 模块结束
    void End();
}
