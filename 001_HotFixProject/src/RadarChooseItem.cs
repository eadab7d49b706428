/*
 * Renders one free radar as a selectable row in the radar-choosing list and toggles that radar's
 * membership in a selection dictionary shared by every row. Refresh stores the radar and the
 * shared dictionary, fills name, quality colour, icon and attribute text, then resizes the row to
 * fit. It must run before either button is clicked, since both handlers read _info and _tempIds.
 * Add and remove change the shared dictionary, keyed by radar id, and SetBtnState then shows the
 * button that matches the current membership.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RadarChooseItem : ListItem
{
    private RectTransform _listRect;
    private Image _radarIcon;
    private Image _quaImg;
    private Text _radarName;
    private Text _radarMain;
    private Text _radarContent;

    private Button _add;
    private Button _remove;

    private P_RadarInfo _info;
    /// <summary>
    /// Owned by the choosing dialog and handed to every row, so the count and membership checks see
    /// picks made in other rows.
    /// </summary>
    private Dictionary<int, P_RadarInfo> _tempIds;
    public override void OnCreate()
    {
        _listRect = GetComponent<RectTransform>();
        _radarIcon = transform.Find<Image>("Icon/Img_icon", true);
        _quaImg = transform.Find<Image>("Icon/Img_qua", true);
        _radarName = transform.Find<Text>("Text_name", true);
        _radarContent = transform.Find<Text>("DescObj/Text_content", true);
        _radarMain = transform.Find<Text>("DescObj/Text_main", true);

        _add = transform.Find<Button>("Btn_add", true);
        _remove = transform.Find<Button>("Btn_remove", true);

        _add.onClick.AddListener(() =>
        {
            // The cap counts the whole shared dictionary, so once six radars are picked anywhere
            // in the list, a seventh add only shows a localized alert.
            if (_tempIds.Count >= 6)
            {
                Alert.Ok(Lang.Get("您一次最多拆解6个雷达"));
                return;
            }
            _tempIds.Add(_info.id, _info);
            SetBtnState();
        });

        _remove.onClick.AddListener(() =>
        {
            _tempIds.Remove(_info.id);
            SetBtnState();

        });
    }

    public void Refresh(P_RadarInfo info, Dictionary<int, P_RadarInfo> tempIds)
    {
        _info = info;
        _tempIds = tempIds;
        var radar = Cfg.Radar.GetData(info.radar_id);
        // The upgrade level indexes a suffix table whose entry is appended to the name.
        _radarName.text = radar.name + Constans.ReformNum[_info.upgrade_lv];
        _radarName.color = _ColorConfig.GetQuaColor(radar.quailty);
        _radarIcon.sprite = Cfg.Radar.GetIcon(radar.id);
        _radarMain.text = Cfg.RadarAttribute.GetMainDescByLv(_info.main_attr, _info.upgrade_lv);
        // Both text boxes are fixed at 350 wide; their heights follow the rendered text and feed
        // the row height below.
        _radarMain.rectTransform.sizeDelta = new Vector2(350, _radarMain.preferredHeight + 5);
        var desc = Cfg.RadarAttribute.GetAttrsDesc(_info._extraAttr);
        _radarContent.text = desc;
        _radarContent.rectTransform.sizeDelta = new Vector2(350, _radarContent.preferredHeight);
        _quaImg.sprite = SpriteConfig.GetQuaIcon(radar.quailty);
        SetBtnState();
        // Row height is the text heights plus 113, leaving out the extra-attribute block when its
        // text is empty; for example main 40 and content 60 give a 586 by 213 row.
        if (string.IsNullOrEmpty(desc))
        {
            _listRect.sizeDelta = new Vector2(586, _radarMain.preferredHeight + 113);
        }
        else
        {
            _listRect.sizeDelta = new Vector2(586, _radarContent.preferredHeight + _radarMain.preferredHeight + 113);
        }
    }

    private void SetBtnState()
    {
        // Only one of the two buttons is visible at a time: remove when this radar's id is in the
        // shared selection, add otherwise, so add never inserts an id that is already present.
        if (_tempIds.ContainsKey(_info.id))
        {
            _add.gameObject.SetActive(false);
            _remove.gameObject.SetActive(true);
        }
        else
        {
            _add.gameObject.SetActive(true);
            _remove.gameObject.SetActive(false);
        }
    }
}
