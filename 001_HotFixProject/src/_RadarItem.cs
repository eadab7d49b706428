/*
 * List item for one radar slot. It shows the quality frame, icon and "+level", or an empty,
 * non-interactable slot when info is null. Clicking the icon stores the radar's id as _D_Radar's
 * selected member, refreshes its info and opens the detail dialog with the equipped radar and ship
 * count. CancelSelect then highlights only the item whose id matches that selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class _RadarItem : ListItem
{
    Image _qua;
    Image _icon;
    Button _btnShowInfo;
    GameObject _select;
    Text _radarLv;

    public P_RadarInfo _info;

    public override void OnCreate()
    {
        _icon = transform.Find<Image>("ImageIcon", true);
        _qua = transform.Find<Image>("ImageQua", true);
        _radarLv = transform.Find<Text>("Text", true);
        _btnShowInfo = transform.Find<Button>("ImageIcon", true);
        _select = transform.Find("Select").gameObject;
    }

    public void Refresh(P_RadarInfo equiped, P_RadarInfo info, int ships)
    {
        _info = info;

        bool active = (info != null);
        _btnShowInfo.interactable = active;
        _icon.gameObject.SetActive(active);
        _qua.gameObject.SetActive(active);

        // Empty slots clear the label and return before a click handler is bound; the button was
        // already made non-interactable above.
        if (info == null)
        {
            this._radarLv.text = string.Empty;
            return;
        }

        _qua.sprite = SpriteConfig.GetQuaIcon(Cfg.Radar.GetQuailty(_info.radar_id));
        _icon.sprite = Cfg.Radar.GetIcon( info.radar_id );
        _btnShowInfo.onClick.SetListener(() =>
        {
            _D_Radar.Instance.MemberRadarId = _info.id;
            _D_Radar.Instance.RefreshRadarInfo();
            DialogManager.Show<_D_RadarDetail>().OnShow(equiped, _info, ships);
        });

        // Upgrade level 0 shows no label; level 3 shows "+3".
        if (info.upgrade_lv == 0)
        {
            this._radarLv.text = string.Empty;
            return;
        }
        this._radarLv.text = "+" + info.upgrade_lv;
    }

    /// <summary>
    /// Reads _info.id, so it needs a prior Refresh with non-null info.
    /// </summary>
    public void CancelSelect()
    {
        _select.SetActive( _info.id == _D_Radar.Instance.MemberRadarId );
    }
}
