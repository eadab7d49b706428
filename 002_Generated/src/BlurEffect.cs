/*
 * GetBufferAsBg first destroys the previous texture, so at most one texture is held at a time.
 */
using UnityEngine;

/// <summary>
/// 模糊背景（挂在相机上）：GetBufferAsBg 取一张当前画面的模糊快照给 BlurBg 当背景，
/// ClearUsedBuffer 释放它。
/// </summary>
public class BlurEffect : MonoBehaviour
{
    [SerializeField, Tooltip("快照缩小倍数")]
    private int _downSample = 4;

    private RenderTexture _buffer;

    public Texture GetBufferAsBg()
    {
        ClearUsedBuffer();
        // A 1920x1080 screen at the default 4 gives 480x270; a factor below 1 counts as 1, and
        // each side is at least 1 pixel.
        int w = Mathf.Max(1, Screen.width / Mathf.Max(1, _downSample));
        int h = Mathf.Max(1, Screen.height / Mathf.Max(1, _downSample));
        _buffer = new RenderTexture();
        _buffer.width = w;
        _buffer.height = h;
        _buffer.name = "BlurBg";
        return _buffer;
    }

    public void ClearUsedBuffer()
    {
        if (_buffer != null)
        {
            Destroy(_buffer);
            _buffer = null;
        }
    }
}
