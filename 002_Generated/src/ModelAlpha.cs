/*
 * Sets the alpha of the material color on each Renderer of this GameObject only, not its children,
 * from a stored mode and a 0–255 alpha.
 */
using UnityEngine;

/// <summary>
/// 模型透明度：SwitchRenderingMode 切换材质渲染模式，SetAlpha(0-255) 设置所有渲染器材质的透明度
/// （Opaque 模式下不透明，设置的透明度在切到透明模式时生效）。
/// </summary>
public class ModelAlpha : MonoBehaviour
{
    public enum RenderingMode
    {
        Opaque,
        Cutout,
        Fade,
        Transparent,
    }

    private RenderingMode _mode = RenderingMode.Opaque;
    private int _alpha = 255;

    public RenderingMode Mode
    {
        get { return _mode; }
    }

    /// <summary>
    /// Changes only which alpha Apply writes; no shader or blend setting is touched here.
    /// </summary>
    public void SwitchRenderingMode(RenderingMode mode)
    {
        _mode = mode;
        Apply();
    }

    public void SetAlpha(int alpha)
    {
        _alpha = Mathf.Clamp(alpha, 0, 255);
        Apply();
    }

    private void Apply()
    {
        // Opaque forces 1; otherwise SetAlpha(128) gives 128/255 ≈ 0.502, and SetAlpha(300) is
        // first clamped to 255.
        float a = _mode == RenderingMode.Opaque ? 1f : _alpha / 255f;
        foreach (var r in GetComponents<Renderer>())
        {
            var mat = r.material;
            if (mat == null) continue;
            var c = mat.color;
            c.a = a;
            mat.color = c;
        }
    }
}
