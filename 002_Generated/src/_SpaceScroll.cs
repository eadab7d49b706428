/*
 * Scrolls a layered space background by shifting texture offsets on the active renderer. SetBG
 * hides the current renderer and shows the first or second entry of Bgs. ScrollSpace adds drag
 * deltas to one stored offset and applies it to three texture layers at their own rates, so the
 * layers move at different speeds.
 */
using UnityEngine;

public class _SpaceScroll : MonoBehaviour
{


    /// <summary>
    /// 表面图片偏移值
    /// </summary>
    private Vector2 dis_bg = Vector2.zero;

    /// <summary>
    /// 底部图片材质
    /// </summary>
    private Renderer Bg;
    [SerializeField]
    private Renderer[] Bgs;

    /// <summary>
    /// 表面背景滚动速度比例组
    /// </summary>
    [SerializeField]
    private Vector2 spd_bg;
    [SerializeField]
    private float _bgMoveScale = 1;

    [SerializeField]
    private float _speedValueBgTexture = 0.5f;
    [SerializeField]
    private float _speedValueStarsMask = 1;
    [SerializeField]
    private float _speedValueTheStars = 1;

    void Awake() {
        Bg = Bgs.Length > 0 ? Bgs[0] : null;
    }

    public void SetBG(bool x)
    {
        if (Bg != null) {
            Bg.gameObject.SetActive(false);
        }

        if (Bgs.Length == 0) return;
        if (x)
        {
            // Bgs needs at least two entries when x is true. The stored offset reaches the new
            // renderer only on the next scroll.
            Bg = Bgs[1];
        }
        else
        {
            Bg = Bgs[0];
        }
        Bg.gameObject.SetActive(true);
    }


    /// <summary>
    /// 星空滚动
    /// </summary>
    /// <param name="dx">搜索区域中使用触摸操作平行移动的 x 值</param>
    /// <param name="dy">搜索区域中使用触摸操作平行移动的 y 值</param>
    public void ScrollSpace(float dx, float dy)
    {
        if (Bg != null)
        {
            // Example: spd_bg.x 0.01, scale 1 and dx 10 add 0.1 to the offset, which moves
            // _bg_Texture by 0.05 at the default rate of 0.5.
            dis_bg.x = dis_bg.x + spd_bg.x * dx * _bgMoveScale;
            dis_bg.y = dis_bg.y + spd_bg.y * dy * _bgMoveScale;
            Bg.material.SetTextureOffset("_bg_Texture",
            dis_bg * _speedValueBgTexture);
            Bg.material.SetTextureOffset("_stars_mask",
            dis_bg * _speedValueStarsMask);
            Bg.material.SetTextureOffset("_Thestars",
            dis_bg * _speedValueTheStars);
        }
    }
}
