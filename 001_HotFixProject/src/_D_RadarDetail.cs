/*
 * Shows radar details in one of two modes: a detail view that compares the radar equipped on a
 * ship with the radar being checked, and a small tip anchored near a screen point that closes on
 * the next left click. The detail OnShow picks which of the two Main panels to show and fills each
 * through RefreshInfo, which raises the shared _autoH height. SetRectSize then applies that
 * height, so every shown panel must be filled before any panel is sized. The tip OnShow fills the
 * Tip panel and places it with SetPos and RegularPos, which clamp against sizes cached in
 * OnCreate. The equip and reform buttons hand off to the radar data layer and the reform dialog,
 * and OnClose refreshes the radar station dialog if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_RadarDetail : Dialog, IUpdate
{
    private Text _radarName1;
    private Text _radarName2;
    private Text _radarName3;
    private Text _radarContent1;
    private Text _radarContent2;
    private Text _radarContent3;
    private Text _radarMain1;
    private Text _radarMain2;
    private Text _radarMain3;
    private Image _radarIcon1;
    private Image _radarIcon2;
    private Image _radarIcon3;
    private Image _quaImg1;
    private Image _quaImg2;
    private Image _quaImg3;

    private GameObject _radar1;
    private GameObject _radar2;

    private Button _equipBtn;
    private Button _reformBtn;
    private Button _closeBtn;


    /// <summary>
    /// Kept from the last detail OnShow so the RadarUpgrade listener and the equip button can reuse
    /// the same radars and ship id.
    /// </summary>
    private P_RadarInfo _infoEquiped;
    private P_RadarInfo _infoCheck;
    private int _shipid;
    private int _state;

    private RectTransform _radarRect1;
    private RectTransform _radarRect2;

    private Text _note1;
    private Text _note2;
    private Text _note3;
    //tip相关
    private GameObject _tip;
    private GameObject _main;

    // 详情页自动化布局相关
    private float _defaultH;
    private float _autoH;

    private RectTransform _root;
    /// <summary>
    /// Both sizes are cached once in OnCreate and used by RegularPos for clamping, so later
    /// resizing of the root or tip is not seen.
    /// </summary>
    private Vector2 _rootSize;
    private Vector2 tipSize;

    /// <summary>
    /// True only while the tip is open; Update reads it to close the tip on a click, and OnClose
    /// clears it.
    /// </summary>
    private bool _showTip;

    protected override void InitRef()
    {
        _main = transform.Find("Main").gameObject;
        _tip = transform.Find("Tip").gameObject;

        // Main/01 and Main/02 are the two detail panels, and Tip/02 is the tip's single panel; the
        // 1, 2 and 3 suffixes on the fields follow that order.
        _radarName1 = transform.Find<Text>("Main/01/Text_name");
        _radarName2 = transform.Find<Text>("Main/02/Text_name");
        _radarName3 = transform.Find<Text>("Tip/02/Text_name");
        _radarContent1 = transform.Find<Text>("Main/01/DescObj/Text_content");
        _radarContent2 = transform.Find<Text>("Main/02/DescObj/Text_content");
        _radarContent3 = transform.Find<Text>("Tip/02/DescObj/Text_content");
        _radarMain1 = transform.Find<Text>("Main/01/DescObj/Text_main");
        _radarMain2 = transform.Find<Text>("Main/02/DescObj/Text_main");
        _radarMain3 = transform.Find<Text>("Tip/02/DescObj/Text_main");
        _radarIcon1 = transform.Find<Image>("Main/01/Icon/Img_icon");
        _radarIcon2 = transform.Find<Image>("Main/02/Icon/Img_icon");
        _radarIcon3 = transform.Find<Image>("Tip/02/Icon/Img_icon");
        _quaImg1 = transform.Find<Image>("Main/01/Icon/Img_qua");
        _quaImg2 = transform.Find<Image>("Main/02/Icon/Img_qua");
        _quaImg3 = transform.Find<Image>("Tip/02/Icon/Img_qua");
        _radar1 = transform.Find("Main/01").gameObject;
        _radar2 = transform.Find("Main/02").gameObject;
        _note1 = transform.Find<Text>("Main/01/Text_note");
        _note2 = transform.Find<Text>("Main/02/Text_note");
        _note3 = transform.Find<Text>("Tip/02/Text_note");
        _radarRect1 = _radar1.GetComponent<RectTransform>();
        _radarRect2 = _radar2.GetComponent<RectTransform>();

        _equipBtn = transform.Find<Button>("Main/02/Btns/Btn_equip");
        _reformBtn = transform.Find<Button>("Main/02/Btns/Btn_reform");
        _closeBtn = transform.Find<Button>("BtnClose");
        _root = transform.GetComponent<RectTransform>();
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // Fixed minimum height applied by SetRectSize whenever the measured content is shorter.
        _defaultH = 512f;
        _rootSize = _root.sizeDelta;
        tipSize = _tip.GetComponent<RectTransform>().sizeDelta;
        // Redraws with the stored arguments after an upgrade, so it shows whatever the last detail
        // OnShow was given.
        EventCenter.Instance.RadarUpgrade.AddListener(() =>
        {
            OnShow(_infoEquiped, _infoCheck, _shipid);
        });
        _reformBtn.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_RadarReform>().OnShow(_infoCheck);         
        });
        _equipBtn.onClick.AddListener(() =>
        {
            // If the checked radar already sits on a ship, a confirmation naming that ship comes
            // first, and its yes callback closes the alert before equipping; otherwise equipping
            // happens at once.
            if (GLobal.IsShip(_infoCheck.ship_id))
            {
                var alert = Alert.YesNo(Lang.Get("该雷达已经装备在{0}上，是否替换？"), Cfg.Ship.GetShipName(_infoCheck.ship_id));
                alert.SetYesCallback(() =>
                {
                    alert.Close();
                    EquipRadar();
                });
            }
            else
            {
                EquipRadar();
            }
        });
    }

    /// <summary>
    /// 显示详情
    /// </summary>
    public void OnShow(P_RadarInfo infoEquiped, P_RadarInfo infoCheck, int shipId)
    {
        _closeBtn.gameObject.SetActive(true);
        _main.SetActive(true);
        _tip.SetActive(false);
        // Resets the height each show so a taller radar shown earlier does not keep later panels
        // tall.
        _autoH = _defaultH;
        _infoEquiped = infoEquiped;
        _infoCheck = infoCheck;
        _shipid = shipId;
        // Three cases: nothing equipped (null or ship_id 0) shows only panel 02 with the checked
        // radar; the same id shows only panel 01 with the equipped radar; otherwise both show. In
        // the last case both RefreshInfo calls run before either SetRectSize, so both panels get
        // the taller of the two heights.
        if (_infoEquiped == null || _infoEquiped.ship_id == 0)//没装备雷达时
        {
            _radar1.SetActive(false);
            _radar2.SetActive(true);
            RefreshInfo(_radarName2, _radarIcon2, _radarMain2, _radarContent2, _infoCheck, _quaImg2, _note2);
            SetRectSize(_radarRect2);           
        }
        else 
        {
            if (_infoEquiped != null && _infoEquiped.id == infoCheck.id)//两个id相同，只显示第一个
            {
                _radar1.SetActive(true);
                _radar2.SetActive(false);

                RefreshInfo(_radarName1, _radarIcon1, _radarMain1, _radarContent1, _infoEquiped, _quaImg1, _note1);
                SetRectSize(_radarRect1);
            }
            else
            {                
                _radar1.SetActive(true);
                _radar2.SetActive(true);

                RefreshInfo(_radarName2, _radarIcon2, _radarMain2, _radarContent2, _infoCheck, _quaImg2, _note2);
                RefreshInfo(_radarName1, _radarIcon1, _radarMain1, _radarContent1, _infoEquiped, _quaImg1, _note1);
                SetRectSize(_radarRect1);
                SetRectSize(_radarRect2);
            }
        }
        // The equip button appears only when GLobal.IsShip accepts the ship id passed in.
        if (GLobal.IsShip(_shipid))
        {
            _equipBtn.gameObject.SetActive(true);
        }
        else
        {
            _equipBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 显示Tip
    /// </summary>
    public void OnShow(IItemForShow itemForShow, Vector3 v)
    {
        _showTip = true;
        _closeBtn.gameObject.SetActive(false);
        _main.SetActive(false);
        _tip.SetActive(true);
        // itemForShow must be an ItemRadarShow; any other type throws InvalidCastException at this
        // cast.
        var info = (ItemRadarShow)itemForShow;
        var check = Uinfo.Instance.Radar.GetRadarInfoById(info.RadarId);
        if (check == null)
        {
            Close();
        }
        else
        {
            RefreshInfo(_radarName3, _radarIcon3, _radarMain3, _radarContent3, check, _quaImg3, _note3);
        }
        SetPos(v);
    }

    private void SetPos(Vector3 v)
    {
        // v is a world-space point; it is converted into this dialog's local space before
        // RegularPos clamps it.
        var transPos = transform.InverseTransformPoint(v);
        var pos = RegularPos(transPos);
        _tip.transform.localPosition = pos;
    }

    /// <summary>
    /// 弹出框位置要求 边界点不能超出弹出框大小
    /// 位置加点偏移
    /// </summary>
    /// <returns></returns>
    private Vector3 RegularPos(Vector3 transPos)
    {
        // Example with tipSize (300, 200) and root (1280, 720): offsety is 100 + 50 = 150, and x
        // is clamped to [-490, 490]. A point at y -200 drops to -250, which is below -360 + 200 =
        // -160, so 300 is added and the tip lands at y 50, above the point.
        int offsety = ((int)tipSize.y / 2) + 50;
        //适当加点偏移
        transPos -= new Vector3(0, 50, 0);
        transPos = new Vector3(Mathf.Clamp(transPos.x, -_rootSize.x / 2 + (tipSize.x / 2), _rootSize.x / 2 - (tipSize.x / 2)), transPos.y, transPos.z);
        if (transPos.y < (-_rootSize.y / 2 + tipSize.y))
        {
            transPos += new Vector3(0, offsety * 2, 0);
        }
        return transPos;
    }

    private void RefreshInfo(Text _radarName, Image _radarIcon, Text _radarMain, Text _radarContent, P_RadarInfo _info, Image _quaImg, Text note)
    {
        cfg_radar _cfg_radar = Cfg.Radar.GetData(_info.radar_id);
        // Constans.ReformNum is indexed by upgrade_lv, so the level must fall inside that array.
        _radarName.text = _cfg_radar.name + Constans.ReformNum[_info.upgrade_lv];
        _radarName.color = _ColorConfig.GetQuaColor(_cfg_radar.quailty);
        _radarIcon.sprite = Cfg.Radar.GetIcon(_cfg_radar.id);
        _radarMain.text = Cfg.RadarAttribute.GetMainDescByLv(_info.main_attr, _info.upgrade_lv);
        // Main text keeps a fixed width of 276 and takes its preferred height plus 5, while the
        // content text keeps its own width.
        _radarMain.rectTransform.sizeDelta = new Vector2(276, _radarMain.preferredHeight + 5);
        _radarContent.text = Cfg.RadarAttribute.GetAttrsDesc(_info._extraAttr);
        _radarContent.rectTransform.sizeDelta = new Vector2(_radarContent.rectTransform.sizeDelta.x, _radarContent.preferredHeight);
        _quaImg.sprite = SpriteConfig.GetQuaIcon(_cfg_radar.quailty);
        // The note is hidden when GetReturnWire gives 0. Otherwise levels up to 6 use one message
        // and higher levels use another, both showing the formatted amount.
        int backWire = Cfg.RadarLvUp.GetReturnWire(_info.upgrade_lv);
        if (backWire == 0)
        {
            note.gameObject.SetActive(false);
        }
        else
        {
            note.gameObject.SetActive(true);
            if (_info.upgrade_lv <= 6)
            {
                note.text = string.Format(Lang.Get("拆解额外返还全部天线:{0}"), GLobal.NumFormat_2(backWire));
            }
            else
            {
                note.text = string.Format(Lang.Get("拆解额外返还部分天线:{0}"), GLobal.NumFormat_2(backWire));
            }
        }
        // _autoH only grows, so across two calls it holds the tallest panel. For example, main 80
        // plus content 200 gives 280 + 302 = 582, which is above 512, so _autoH becomes 582.
        var height = _radarMain.preferredHeight + _radarContent.preferredHeight;
        if (height + 302 > _autoH)
        {
            _autoH = height + 302;
        }
    }
    private void SetRectSize(RectTransform rect)
    {
        // Applies the larger of _autoH and _defaultH as the height and keeps the width.
        if (_autoH < _defaultH)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, _defaultH);
        }
        else
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, _autoH);
        }
    }

    private void EquipRadar()
    {
        // Both radars and the ship id go to PutRadarOnShip, and its completion callback closes
        // this dialog.
        Uinfo.Instance.Radar.PutRadarOnShip(_infoEquiped, _infoCheck, _shipid, () => Close());
    }

    /// <summary>
    /// 关闭时刷新雷达站
    /// </summary>
    protected override void OnClose()
    {
        // Resetting MemberRadarId before RefreshRadarInfo lets the station redraw without a
        // selected member radar.
        _showTip = false;
        if (_D_Radar.Instance != null)
        {
            _D_Radar.Instance.MemberRadarId = 0;
            _D_Radar.Instance.RefreshRadarInfo();
        }
    }

    public void Update()
    {
        // Any left mouse press while the tip is shown closes it, including a press on the tip
        // itself.
        if (_showTip && Input.GetMouseButtonDown(0))
        {
            Close();
        }
    }
}
