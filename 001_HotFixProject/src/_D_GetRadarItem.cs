/*
 * Popup for one radar item. OnShow looks up the radar config by radar_id and fills in the name,
 * quality frame, icon and attribute text. The close button closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class _D_GetRadarItem : Dialog
{
    private Image _imgIcon;
    private Image _imgQua;
    private Text _txtName;
    private Text _txtAttrubite;
    private Button _btnClose;
    protected override void InitRef()
    {
        _imgIcon = transform.Find("Main/Inf/Icon/ImageIcon").GetComponent<Image>();
        _imgQua = transform.Find("Main/Inf/Icon/ImageQua").GetComponent<Image>();
        _txtName = transform.Find("Main/Inf/TextName").GetComponent<Text>();
        _txtAttrubite = transform.Find("Main/Inf/TextAtt").GetComponent<Text>();
        _btnClose = transform.Find("Close").GetComponent<Button>();

    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnClose.onClick.AddListener(Close);
    }
    public void OnShow(P_RadarInfo info)
    {
        cfg_radar radar = Cfg.Radar.GetData(info.radar_id);
        _txtName.text = Cfg.Radar.GetName(radar.id);
        _txtName.color = _ColorConfig.GetQuaColor(radar.quailty);
        // The main attribute at the current upgrade level is shown in yellow on its own line, and
        // the extra attribute descriptions are appended below it.
        _txtAttrubite.text = "<Color=#ffff66>" + Cfg.RadarAttribute.GetMainDescByLv(info.main_attr, info.upgrade_lv) + "</Color>\n";
        _txtAttrubite.text += Cfg.RadarAttribute.GetAttrsDesc(info._extraAttr);
        _imgQua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Radar.GetQuailty(radar.id));
        _imgIcon.sprite = Cfg.Radar.GetIcon(radar.id);
    }
}
