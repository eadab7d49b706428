/*
 * Shows the blur effect's buffer as the background image while active, and clears that buffer when
 * deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurBg : MonoBehaviour
{
    [SerializeField] private BlurEffect _blurEffect;
    [SerializeField] private RawImage _bgRawImage;
    
    /// <summary>
    /// Toggling activation fires OnEnable or OnDisable, which fetch or clear the buffer.
    /// </summary>
    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    private void OnEnable()
    {
        _bgRawImage.texture = _blurEffect.GetBufferAsBg();
    }

    private void OnDisable()
    {
        _blurEffect.ClearUsedBuffer();
    }
}
