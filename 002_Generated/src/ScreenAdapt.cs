/*
 * Classifies the screen shape once against the portrait design aspect. It exposes the result, with
 * the aspect actually used, through lazily computed properties. HandleBlackBar adds a black
 * background camera when the result is not Expected.
 */
using UnityEngine;

/// <summary>
/// 屏幕适配（竖屏，设计分辨率 750x1334，支持到 2:1 的长屏）。
/// 宽高比在 [1/MaxHeightRatio, 750/1334] 之间时铺满，DesignAspect 就是屏幕比例；
/// 更宽的屏幕左右留黑边，更长的屏幕上下留黑边，DesignAspect 取边界值。
/// </summary>
public static class ScreenAdapt
{
    public static class ResolutionOptions
    {
        /// <summary>宽度受限（屏幕比设计更宽）</summary>
        public const AdaptResolution Width = AdaptResolution.Horizontal;
    }

    public const float DesignWidth = 750f;
    public const float DesignHeight = 1334f;
    /// <summary>最长支持的 高/宽</summary>
    public const float MaxHeightRatio = 2.0026667f;

    /// <summary>
    /// None means not computed yet; Calculate replaces it on first access and never recomputes, so
    /// a later change of screen size is not picked up.
    /// </summary>
    private static AdaptResolution _resolution = AdaptResolution.None;
    private static float _designAspect;
    private static GameObject _blackBar;

    /// <summary>屏幕宽/高</summary>
    public static float ScreenAspect
    {
        // With no height yet this returns the design aspect itself, which falls in the Expected
        // range.
        get { return Screen.height > 0 ? (float)Screen.width / Screen.height : DesignWidth / DesignHeight; }
    }

    /// <summary>实际使用的画面宽/高</summary>
    public static float DesignAspect
    {
        get
        {
            Calculate();
            return _designAspect;
        }
    }

    public static AdaptResolution Resolution
    {
        get
        {
            Calculate();
            return _resolution;
        }
    }

    static void Calculate()
    {
        if (_resolution != AdaptResolution.None)
            return;
        float screen = ScreenAspect;
        float maxAspect = DesignWidth / DesignHeight;
        // maxAspect ≈ 0.5622 and minAspect ≈ 0.4993; e.g. 1080x1920 (0.5625) gives Horizontal,
        // 1080x2160 (0.5) gives Expected and 1080x2400 (0.45) gives Vertical.
        float minAspect = 1f / MaxHeightRatio;
        if (screen > maxAspect)
        {
            _resolution = AdaptResolution.Horizontal;
            _designAspect = maxAspect;
        }
        else if (screen < minAspect)
        {
            _resolution = AdaptResolution.Vertical;
            _designAspect = minAspect;
        }
        else
        {
            _resolution = AdaptResolution.Expected;
            _designAspect = screen;
        }
    }

    /// <summary>
    /// 画面不铺满时，建一个最底层的相机把整屏清成黑色，黑边处就不会留下残影
    /// </summary>
    public static void HandleBlackBar()
    {
        if (Resolution == AdaptResolution.Expected || _blackBar != null)
            return;
        _blackBar = new GameObject("BlackBarCamera");
        // Kept across scene loads; the null check above stops a second camera from being made.
        Object.DontDestroyOnLoad(_blackBar);
        var camera = _blackBar.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        camera.backgroundColor = Color.black;
        // Culling mask 0 draws nothing, and depth -100 renders before other cameras, so this
        // camera only clears the whole screen to black.
        camera.cullingMask = 0;
        camera.depth = -100;
    }
}
