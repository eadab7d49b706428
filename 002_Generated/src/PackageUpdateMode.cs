/// <summary>
/// "mode" of a package update, passed on to the platform SDK as an int.
/// </summary>
public enum PackageUpdateMode
{
    Store = 0,  // 跳转应用商店
    Download = 1 // 直接下载安装包
}
