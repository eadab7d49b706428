/// <summary>
/// 屏幕适配方式（ScreenAdapt.Resolution）
/// </summary>
public enum AdaptResolution
{
    /// <summary>未设置/失败</summary>
    None,
    /// <summary>屏幕比设计更宽：左右留黑边</summary>
    Horizontal,
    /// <summary>屏幕比设计更长：上下留黑边</summary>
    Vertical,
    /// <summary>在支持的比例范围内：铺满</summary>
    Expected,
}
