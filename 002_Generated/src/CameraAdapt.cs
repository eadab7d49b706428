/*
 * Sets the attached Camera's aspect to ScreenAdapt.DesignAspect and shrinks its viewport rect to
 * match, once in Awake and again whenever UpdateAspect is called.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraAdapt : MonoBehaviour {
    private Camera _camera;

    private void Awake()
    {
        UpdateAspect();
    }

    /// <summary>
    /// 更新屏幕适配
    /// </summary>
    public void UpdateAspect()
    {
        // Fetched lazily, so a call that arrives before Awake still finds the camera.
        if(_camera == null)
            _camera = GetComponent<Camera>();

        switch (ScreenAdapt.Resolution)
        {
            //横屏游戏
            case AdaptResolution.Horizontal:
                _camera.aspect = ScreenAdapt.DesignAspect;
                // Side margin fraction: a design aspect of 1.5 on a 2.0 screen gives x = (1 -
                // 0.75) * 0.5 = 0.125, a centred rect 0.75 wide.
                float x = (1 - ScreenAdapt.DesignAspect / ScreenAdapt.ScreenAspect) * 0.5f;
                _camera.rect = new Rect(x, 0, 1 - 2 * x, 1);
                break;
            //竖屏游戏
            case AdaptResolution.Vertical:
                _camera.aspect = ScreenAdapt.DesignAspect;
                float a = ScreenAdapt.ScreenAspect / ScreenAdapt.DesignAspect;
                // The height fraction a is screen aspect over design aspect, and y shifts the
                // strip up by 52/122 of the leftover height.
                float y = (1 - a) * 52f / 122f;
                _camera.rect = new Rect(0f, y, 1, a);
                break;
            //横、竖屏游戏
            case AdaptResolution.Expected:
                _camera.aspect = ScreenAdapt.DesignAspect;
                _camera.rect = new Rect(0f, 0f, 1, 1);
                break;
        }
    }
}
