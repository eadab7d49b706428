/*
 * Drives one ship slot in a fleet list, showing it as locked, free or occupied; an occupied slot
 * also shows the ship's troop bar, refill status text and buttons. OnShow picks the look and binds
 * the buttons, and ShowInfo fills in the ship details and calls ShowText. The constructor
 * subscribes DoShowText to the per-second timer and ShowText to the SdShipChange event, and both
 * write the same text using _show and the dot counter _i. OnShow sets _delay, and ShowText
 * schedules it to clear 0.75 s later, so per-second updates are skipped until then.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ShipSDItem
{
    private readonly Transform _transform;
    /// <summary>
    /// _show caches whether this ship is the one being repaired; only ShowText updates it, and
    /// DoShowText reuses it.
    /// </summary>
    private bool _show;
    private bool _delay;
    /// <summary>
    /// Dot counter for the refilling text, cycling from 0 to 3.
    /// </summary>
    private int _i;

    private GameObject _objBuzy;           //(已装备)
    private GameObject _objFree;           //(已解锁，未装配)
    private GameObject _objLock;           //(未解锁)

    private Image _imageIcon;         //舰船图标
    private Image _imageIconBg;       //舰船图标底框
    private Text _txtLv;              //等级
    private Button _btnShipDetail;    //舰船详情
    private Text _txtName;            //舰船名称
    private Slider _sldSolider;       //补兵进度条
    private Text _txtSolider;         //补兵进度文本
    private Button _btnAdd;           //补兵按钮
    private Button _btnChange;        //变更舰船按钮
    private RectTransform _fillRect1;     //补兵进度条颜色1
    private RectTransform _fillRect2;     //补兵进度条颜色2

    private Button _btnUp;        //(上阵舰船)
    private Text _txtLock;            //(未解锁提示)

    private P_ShipSdInfo _info;
    private P_ShipInfo _shipData;

    public _ShipSDItem(Transform t)
    {
        _transform = t;
        _i = 0;
        _objBuzy = _transform.Find("Busy").gameObject;
        _objFree = _transform.Find("Free").gameObject;
        _objLock = _transform.Find("Lock").gameObject;

        _imageIcon = UguiExtension.Find<Image>(_transform, "Busy/Icon/Img_icon");
        _imageIconBg = UguiExtension.Find<Image>(_transform, "Busy/Icon/Img_bg");

        _txtLv = UguiExtension.Find<Text>(_transform, "Busy/Icon/Text_lv");
        _btnShipDetail = UguiExtension.Find<Button>(_transform, "Busy/Btn_detail");
        _txtName = UguiExtension.Find<Text>(_transform, "Busy/Text_name");
        _sldSolider = UguiExtension.Find<Slider>(_transform, "Busy/Slider");
        _txtSolider = UguiExtension.Find<Text>(_transform, "Busy/Slider/Text_solider");
        _btnAdd = UguiExtension.Find<Button>(_transform, "Busy/Btn_addsoldier");
        _btnChange = UguiExtension.Find<Button>(_transform, "Busy/Btn_exchange");
        _fillRect1 = UguiExtension.Find<RectTransform>(_transform, "Busy/Slider/Fill Area/FillRect1");
        _fillRect2 = UguiExtension.Find<RectTransform>(_transform, "Busy/Slider/Fill Area/FillRect2");

        _btnUp = UguiExtension.Find<Button>(_transform, "Free");
        _txtLock = UguiExtension.Find<Text>(_transform, "Lock/Text_lockdesc");
        TimeManager.Instance.TimePassSecond+=(_ =>
        {
            DoShowText();
        });
        EventCenter.Instance.SdShipChange.AddListener(ShowText);
    }

    /// <summary>
    /// The slot index is passed on as index + 1 to the lock text, the change-fleet dialog and the
    /// gold refill call.
    /// </summary>
    public void OnShow(P_ShipSdInfo info, int index,SDShipState state)
    {
        _info = info;
        _show = false;
        _delay = true;

        if (state==SDShipState.Lock)
        {
            _objBuzy.SetActive(false);
            _objFree.SetActive(false);
            _objLock.SetActive(true);

            _txtLock.text = Cfg.ThroneCmd.GetShipLockDesc(index + 1);
        }
        else if (state==SDShipState.Free)
        {
            _objBuzy.SetActive(false);
            _objFree.SetActive(true);
            _objLock.SetActive(false);

            _btnUp.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_Top_ChangeFleet>().OnShow(null,-1,-1,index+1);
            });
        }
        else
        {
            _objBuzy.SetActive(true);
            _objFree.SetActive(false);
            _objLock.SetActive(false);
            // _shipData is looked up only on the occupied path, and ShowInfo and the button
            // handlers rely on it.
            _shipData = Uinfo.Instance.ShipYard.FindShip(_info.ship_id);
            ShowInfo();
            _btnChange.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_Top_ChangeFleet>().OnShow(_shipData,-1,-1,index+1);
            });

            _btnAdd.onClick.SetListener(() =>
            {
                // The cost shown is the missing share in percent, rounded up: hp_max 200 and
                // soldier 150 give ceil(50 * 100 / 200) = 25.
                _AlertYesNo alert = Alert.YesNo(Lang.Get("是否花费{0}氪晶修复神盾局守卫？"), Mathf.CeilToInt((_shipData.hp_max - _info.soldier) * 100f / _shipData.hp_max));               
                alert.SetYesCallback(()=>
                {
                    Uinfo.Instance.StarMeeting.AddSoldierByGold(index+1,null);
                    alert.Close();
                });
            });
        }
    }

    public void ShowInfo()
    {
        var instance = Cfg.Ship;
        _txtSolider.text = "";
        _imageIcon.sprite=instance.GetShipIcon(_shipData.ship_id,_shipData.star_lv);
        _imageIconBg.sprite = instance.GetShipQuaIcon(_shipData.qua);
        _txtLv.text = Lang.Get("Lv.") + _shipData.ship_lv;
        _txtName.text = instance.GetShipName(_shipData.ship_id)+" "+Constans.ReformNum[_shipData.star_lv];
        _txtName.color = _ColorConfig.GetQuaColor(Uinfo.Instance.ShipYard.GetShipQua(_info.ship_id));
        // Below full, the bar uses _fillRect1 and the refill button is enabled; at or above full
        // it uses _fillRect2 and the button is disabled. For example, 150 of 200 gives a bar value
        // of 0.75.
        bool state = _info.soldier < _shipData.hp_max;
        _sldSolider.value = (float) _info.soldier / _shipData.hp_max;
        _sldSolider.fillRect = state ? _fillRect1 : _fillRect2;
        _btnAdd.interactable = state;
        _btnShipDetail.onClick.SetListener(
            () =>{DialogManager.Show<_D_Airship>().OnShow(_shipData);});
        ShowText();
    }

    /// <summary>
    /// Recomputes _show against the id of the ship being repaired, writes the status text and
    /// restarts the delay. It returns early until OnShow has set _info.
    /// </summary>
    public void ShowText()
    {
        if (_info == null)
        {
            return;
        }

        _show = _info.ship_id == Uinfo.Instance.StarMeeting._repairingShipId;
        if (_show)
        {
            if (Uinfo.Instance.Res.GetResNum(ResType.Energy) > 0)
            {
                string message = Lang.Get("正在补兵");
                // The text gets _i dots, then _i advances and wraps at 4, so successive updates
                // show zero, one, two and three dots.
                for (int i = 0; i < _i; i++)
                {
                    message += ".";
                }

                _i++;
                if (_i == 4)
                {
                    _i = 0;
                }

                _txtSolider.text = message;
                _txtSolider.color=Color.white;
            }
            else
            {
                _txtSolider.text = Lang.Get("能源不足");
                _txtSolider.color = Color.red;
            }
        }
        else
        {
            // This branch needs _shipData, which stays null until an occupied slot has been shown.
            if (_info == null || _shipData == null)
            {
                return;
            }
            // A full ship shows its count as soldier/hp_max in white; otherwise a waiting message
            // appears in green.
            if (_info.soldier >= _shipData.hp_max)
            {
                _txtSolider.text = _info.soldier + "/" + _shipData.hp_max;
                _txtSolider.color = Color.white;
            }
            else
            {
                _txtSolider.text = Lang.Get("等待补兵");
                _txtSolider.color = Color.green;
            }
        }

        Delay();
    }

    /// <summary>
    /// Per-second tick: writes the same text as ShowText but uses the cached _show, and does
    /// nothing while _delay is set.
    /// </summary>
    private void DoShowText()
    {
        if (_delay)
        {
            return;
        }

        if (_show)
        {
            if (Uinfo.Instance.Res.GetResNum(ResType.Energy) > 0)
            {
                string message = Lang.Get("正在补兵");
                for (int i = 0; i < _i; i++)
                {
                    message += ".";
                }
                _i++;
                if (_i == 4)
                {
                    _i = 0;
                }

                _txtSolider.text =message;
                _txtSolider.color = Color.white;
            }
            else
            {
                _txtSolider.text = Lang.Get("能源不足");
                _txtSolider.color = Color.red;
            }
        }
        else
        {
            if (_info == null || _shipData==null)
            {
                return;
            }
            if (_info.soldier >= _shipData.hp_max)
            {
                _txtSolider.text = _info.soldier + "/" + _shipData.hp_max;
                _txtSolider.color = Color.white;
            }
            else
            {
                _txtSolider.text = Lang.Get("等待补兵");
                _txtSolider.color = Color.green;
            }
        }
    }

    private void Delay()
    {
        // Clears _delay after 0.75 s so the per-second tick resumes updating the text.
        _Scheduler.Instance.PerformWithDelay(0.75f, () => { _delay = false; });
    }
}
