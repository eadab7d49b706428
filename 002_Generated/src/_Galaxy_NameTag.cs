/*
 * Shows a name tag with an optional harvest countdown and slider. SetInfo sets the name and finish
 * timestamp, and Update checks the time left every frame, changing to a highlighted colour and
 * fill once under 300 seconds remain. Show fades the listed UI elements in or out over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _Galaxy_NameTag : MonoBehaviour
{
    [SerializeField]
    Text _txtName;
    [SerializeField]
    Slider _sliderTime;
    [SerializeField]
    _TextCountTime _txtTime;
    [SerializeField]
    RectTransform[] _sliderFills;
    
    [SerializeField]
    MaskableGraphic[] _visibleUIElements;

    int _harvestTs;
    int _harvest;
    /// <summary>
    /// Static, so it holds the RectTransform of whichever instance ran Awake last.
    /// </summary>
    static RectTransform _rectTransform;
    public static RectTransform rectTransform
    {
        get
        {
            return _rectTransform;
        }
    }
    void Awake() {

        _rectTransform = GetComponent<RectTransform>();
    }

    public void SetInfo(string name, int time) {
        // -1 matches neither flag, so the next SetHarvest call always applies its styling.
        _harvest = -1;
        _harvestTs = time;
        _txtName.text = name;
        if (_harvestTs > 0)
        {
            _sliderTime.gameObject.SetActive(true);
            _txtTime.Set(time, "{0}", Lang.Get("完成"));
        }
        else
        {
            _sliderTime.gameObject.SetActive(false);
            _txtTime.Set(-1, "{0}", " ");
        }
        CheckHarvestTime();
    }
    
    public void Show(bool x)
    {
        if (x)
        {
            ShowTag();
        } else
        {
            HideAll();
        }
    }
    private void ShowTag()
    {
        SetUIVisible(true);
    }

    private void HideAll()
    {
        SetUIVisible(false);
    }
    private void SetUIVisible(bool visible)
    {
        foreach (var ui in _visibleUIElements)
        {
            if (visible)
            {
                // Stopping earlier fades first keeps an unfinished fade from working against the
                // new one.
                ui.DOKill();
                ui.DOFade(1, 1);
            } else
            {
                ui.DOKill();
                ui.DOFade(0, 1);
            }
        }
    }

    void CheckHarvestTime()
    {
        if (_harvestTs > 0)
        {
            int s = Mathf.Max(0,_harvestTs-(int)TimeManager.ServerTimestamp);
            // Integer division means the slider drops one step per 7200 seconds left. Example:
            // 14400 seconds left gives 98.
            _sliderTime.value = 100 - (s / 7200);
            //箭头闪动
            if (s < 300)
            {
                SetHarvest(s < 300);
            }
        }
        else
        {
            SetHarvest(false);
        }
    }
    void SetHarvest(bool harvest)
    {
        int flag = 0;
        if (harvest)
            flag = 1;
        // Returns early while the state is unchanged, because this runs every frame.
        if(_harvest == flag)
            return;
        _harvest = flag;

        if (_harvest == 1)
        {
            _txtTime._text.color = new Color(0.4f, 1f, 0.6f);
            _sliderTime.fillRect = _sliderFills[1];
            _sliderFills[0].gameObject.SetActive(false);
            _sliderFills[1].gameObject.SetActive(_harvestTs > 0);
        }
        else
        {
            _txtTime._text.color = new Color(1f, 0.8901961f, 0.14509805f);
            _sliderTime.fillRect = _sliderFills[0];
            _sliderFills[0].gameObject.SetActive(_harvestTs > 0);
            _sliderFills[1].gameObject.SetActive(false);
        }
    }
    void Update() {
        CheckHarvestTime();
    }
}
