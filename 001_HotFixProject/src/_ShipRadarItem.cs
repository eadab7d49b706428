/*
 * Shows a ship's radar slot. It is locked while the radar building is inactive; otherwise it shows
 * either the ship's equipped radar with its quality background or an empty marker with an effect.
 * ShowRadar first calls RefreshLockState, which resets the shared _unlock flag and the visible
 * objects before the equipped or empty look is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ShipRadarItem
{
    private readonly Transform _transform;
    private GameObject _radarObj;   //已装备雷达
    /// <summary>
    /// Same node as _radarObj, held once as a GameObject and once as an Image.
    /// </summary>
    private Image _radarQuaImg;     //已装备雷达品质底图
    private Image _radarIcon;       //已装备雷达图标
    private GameObject _raderLocked;    //未开启装备位
    private GameObject _imgFree;        //未装备雷达
    private Button _btnRaderInfo;   //点击打开雷达选择界面

    private EquipEffect _equipEffect;
    private bool _unlock;

    public _ShipRadarItem(Transform t)
    {
        _transform = t;
        _radarObj = _transform.Find("01/Image").gameObject;
        _radarQuaImg = UguiExtension.Find<Image>(_transform, "01/Image");
        _radarIcon = UguiExtension.Find<Image>(_transform, "01/Image/ShipIcon_01");
        _raderLocked = _transform.Find("01/Lock").gameObject;
        _imgFree = _transform.Find("01/Image_Free").gameObject;
        _btnRaderInfo = UguiExtension.Find<Button>(_transform, "01");
        _equipEffect = new EquipEffect(_imgFree.transform);
    }

    public void ShowRadar(int shipid)
    {
        RefreshLockState();
        _equipEffect.OnDisable();
        if (_unlock)
        {
            P_RadarInfo info = Uinfo.Instance.Radar.GetShipRadarInfo(shipid);
            if (info != null)
            {
                _imgFree.SetActive(false);
                _radarObj.SetActive(true);
                _radarQuaImg.sprite = Cfg.Radar.GetQuaIcon(Cfg.Radar.GetQuailty(info.radar_id));
                _radarIcon.sprite = Cfg.Radar.GetIcon2(info.radar_id);
            }
            else
            {
                _imgFree.SetActive(true);
                _radarObj.SetActive(false);
                _equipEffect.OnEnable();
            }

            // The click that opens the radar dialog for shipid is bound only on the unlocked path.
            _btnRaderInfo.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_Radar>().OnShow(shipid);
            });
        }
    }

    public void RefreshLockState()
    {
        // Shows the equipped-radar object whenever the slot is unlocked; ShowRadar hides it again
        // when the ship has no radar info.
        _unlock = Uinfo.Instance.Building.IsBuildingActive(BuildingType.Radar);
        _raderLocked.SetActive(!_unlock);
        _radarObj.SetActive(_unlock);
        _imgFree.SetActive(false);
    }
}
