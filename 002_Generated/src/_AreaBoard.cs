/*
 * Shows an area name as a banner: image and text fade in over 1.2 seconds, then fade out over 0.8
 * seconds, and the image's last fade hides both again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _AreaBoard : MonoBehaviour
{
    private Image _img;
    private Text _txt;
    private void Awake()
    {
        _img = gameObject.GetComponentInChildren<Image>();
        _txt = gameObject.GetComponentInChildren<Text>();
        Reset();
    }
    public void ShowArea(string AreaName)
    {
        // Reset stops running fades first, so a new call restarts the animation instead of mixing
        // with an earlier one.
        Reset();
        _txt.text = AreaName;

        _img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 0);
        _txt.color = new Color(_txt.color.r, _txt.color.g, _txt.color.b, 0);

        _img.gameObject.SetActive(true);
        _txt.gameObject.SetActive(true);

        _img.DOFade(1, 1.2f).OnComplete(() =>
        {
            _img.DOFade(0, 0.8f).OnComplete(() =>
            {
                Reset();
            });
        });
        _txt.DOFade(1, 1.2f).OnComplete(() =>
        {
            _txt.DOFade(0, 0.8f);
        });
    }
    private void Reset()
    {
        _img.DOKill();
        _img.gameObject.SetActive(false);
        _txt.DOKill();
        _txt.gameObject.SetActive(false);
    }
}
