/*
 * Switches the base warp effect: Init always shows the black hole and shows the second object only
 * on entry, dressed in the planet's sprite. Reset hides both.
 */
using UnityEngine;

/// <summary>
/// 控制基地传送波的开关
/// </summary>
public class _BaseWarpEffectControl : MonoBehaviour
{
    public static readonly float _warpFlashDur = 4;
    public static readonly float _warpFlashDur_leave = 2;
    public static readonly float _warpFlashDur_enter = 2.5f;
    public static readonly float _warpFlashDur_enterDelay = 2f;
    [SerializeField]
    private GameObject _objBlackHole;
    [SerializeField]
    private GameObject _objEmp;
    public void Reset()
    {
        _objBlackHole.SetActive(false);
        _objEmp.SetActive(false);
    }
    public void Init(bool _isEntry = false, GameObject objPlanet = null)
    {
        _objBlackHole.SetActive(true);

        if (_isEntry)
        {
            // objPlanet must be given when _isEntry is true. The sprite of its first
            // SpriteRenderer is copied to every SpriteRenderer under _objEmp.
            Sprite _img = objPlanet.GetComponentInChildren<SpriteRenderer>().sprite;
            foreach (SpriteRenderer _renderer in _objEmp.GetComponentsInChildren<SpriteRenderer>())
            {
                _renderer.sprite = _img;
            }
            _objEmp.SetActive(true);
        }
        else
        {
            _objEmp.SetActive(false);
        }


    }
}
