/*
 * Shows one ship slot of the fleet view. SetInfo either binds a ship and renders its name, icon,
 * quality skin and level, or marks the slot empty and hides it. RefreshShipHP re-reads the ship's
 * hp from the shipyard and animates the soldier slider toward the new percentage. It keeps the
 * last shown hp in _originNum, so an unchanged value skips the tween. The quality picks matching
 * entries from the parallel sprite and color tables.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _FleetAction_ShipItem {
    //船的基本信息
    Text _txtName;
    Text _txtLvTitle;
    Text _txtLv;
    Text _txtSoldier;

    Image _iconShip;
    Image _imgBg;//0605纠错
    Image _imgSlider;
    Image _imgSoldier;

    Slider _sliderSoldiers;
    static float DurTime = 1.0f;
    P_ShipInfo _shipInfo;
    long _originNum;

    ObjectGroup UI;

    /// <summary>
    /// Channels are written as 0–255 and divided by 255 in SetShipQua before use. Each table has
    /// nine entries, one per quality.
    /// </summary>
    static Color[] cols = { new Color(204, 204, 204,255), new Color(90, 210, 255,255), new Color(128, 255, 187,255), new Color(255,227,141,255), new Color(255,136,136,255), new Color(188,144,255,255), new Color(153,255,255,255),new Color(255, 204, 102,255), new Color(102, 204, 255, 255)} ;
    static Color[] cols2 = { new Color(204, 204, 204, 255), new Color(0, 204, 255, 255), new Color(0, 255, 0, 255), new Color(255,204, 0,255), new Color(255, 51, 51,255), new Color(204, 51, 255,255), new Color(0, 255, 255,255),new Color(255,153,0,255),new Color(0,102,255,255)};
    static string[] imgBgs = { "Image/img_607", "Image/img_608", "Image/img_609", "Image/img_610", "Image/img_611", "Image/img_612", "Image/img_663", "Image/img_664", "Image/img_665" };
    public static string[] imgSlds = { "Image/img_613", "Image/img_614", "Image/img_615", "Image/img_616", "Image/img_617", "Image/img_618", "Image/img_666", "Image/img_667", "Image/img_668"};
    static string[] imgSds = { "Image/img_619", "Image/img_620", "Image/img_621", "Image/img_622", "Image/img_623", "Image/img_624", "Image/img_669", "Image/img_670", "Image/img_671" };
    //增加船时设为空且锁定
    bool _isEmpty = true;

    //初始化
    public void Init(ObjectGroup a) {
        UI = a;
        _txtName = UI.Get<Text>("_txtName");
        _txtLvTitle = UI.Get<Text>("_txtLvTitle");
        _txtLv = UI.Get<Text>("_txtLv");
        _txtSoldier = UI.Get<Text>("_txtSoldier");
        _iconShip = UI.Get<Image>("_iconShip");
        _imgBg = UI.Get<Image>("_imgBg");
        _imgSlider = UI.Get<Image>("_imgSlider");
        _imgSoldier = UI.Get<Image>("_imgSoldier");
        _sliderSoldiers = UI.Get<Slider>("_sliderSoldiers");
    }


    //可以点击看详细信息,继续补充兵力
    public bool ShipExist()
    {
        return !_isEmpty;
    }
    /// <summary>
    /// 能补兵
    /// </summary>
    public bool NeedHeal()
    {
        if (!ShipExist())
            return false;
        // A ship out on an attack never counts as needing soldiers, even when it is damaged.
        return _shipInfo.in_attack == 0 && _shipInfo.hp < _shipInfo.hp_max;
    }

   

    //点击监听弹出这个舰船的详细信息
    public P_ShipInfo GetShipInfo() {
        return _shipInfo;

    }

    public int GetShipId(){
        if (null != _shipInfo)
        {
            return _shipInfo.ship_id;
        }
        // 0 stands for no bound ship.
        return 0;
    }

    public void RefreshShipHP() {
        _shipInfo.hp = Uinfo.Instance.ShipYard.FindBusyShip(_shipInfo.ship_id).hp;
        // The percentage is capped at 100. The text shows it only below 100; at 100 the full icon
        // replaces it.
        float num =  Mathf.Min(100, Mathf.CeilToInt(100 * _shipInfo.hp / _shipInfo.hp_max));
        _txtSoldier.text = num+ "%";
        _txtSoldier.gameObject.SetActive(num < 100);
        _imgSoldier.gameObject.SetActive(num == 100);
        //判断值是否相同
        //如果相同，那么不做过多的修改
        //如果不相同，那么就要播放动画
        if (_originNum != _shipInfo.hp)
        {
            _sliderSoldiers.DOKill();
            // The running tween is killed first so two tweens never fight over the value. The
            // duration scales with the target: 1 second to reach 100, 0.5 seconds to reach 50.
            _sliderSoldiers.DOValue(num, DurTime * num/100);
        }
        _originNum = _shipInfo.hp;
    }

    void SetShipQua(int qua) {
        // Qualities above 9 share the last entry; quality 1 maps to index 0.
        qua = Mathf.Min(9, qua)-1;
        _imgBg.sprite = AssetBundleLoader.Load<Sprite>(imgBgs[qua]);
        _imgSlider.sprite = AssetBundleLoader.Load<Sprite>(imgSlds[qua]);
        _imgSoldier.sprite = AssetBundleLoader.Load<Sprite>(imgSds[qua]);
        var color = new Color(cols[qua].r / 255f, cols[qua].g / 255f, cols[qua].b / 255f, cols[qua].a / 255f);
        _txtLv.color = color;
        _txtLvTitle.color = color;
        color = new Color(cols2[qua].r / 255f, cols2[qua].g / 255f, cols2[qua].b / 255f, cols2[qua].a / 255f);
        _txtName.color = color;
    }

    void ShowInfo() {
        if (_isEmpty) {
            UI.gameObject.SetActive(false);
            return;
        }
        UI.gameObject.SetActive(true);
        _iconShip.sprite = Cfg.Ship.GetShipIcon(_shipInfo.ship_id, _shipInfo.star_lv);
        _txtName.text = Cfg.Ship.GetShipTypeName(_shipInfo.ship_id) + " " + Cfg.Ship.GetShipName(_shipInfo.ship_id);
        SetShipQua(_shipInfo.qua);
        // SetInfo reset _originNum to 0, so the slider starts empty and RefreshShipHP then
        // animates it up to the current hp.
        _sliderSoldiers.value = Mathf.CeilToInt((_originNum * 100) / (float)_shipInfo.hp_max);
        RefreshShipHP();
        _txtLv.text = _shipInfo.ship_lv.ToString();
    }


    public GameObject gameObject { 
        get {
            return UI.gameObject;
        }
    }
    void DoAddSoldier() {
        // The slot refreshes its hp inside the callback it hands to the shipyard.
        Uinfo.Instance.ShipYard.RecoverSoldier((int)_shipInfo.ship_id, () =>
        {
            RefreshShipHP();
        },null);
    }

    public void SetInfo(P_ShipInfo shipInfo) {
        _shipInfo = shipInfo;
        _isEmpty = false;
        _originNum = 0;
        ShowInfo();
    }

    //初始化情况
    public void SetInfo()
    {
        _isEmpty = true;
        _originNum = 0;
        ShowInfo();
    }

    //判断该行动员是否允许出战
    bool EnableInAction(bool x)
    {
        // An empty slot, or a ship already in an attack, overrides the passed-in value with false.
        // Otherwise the value comes back unchanged.
        if (_isEmpty || _shipInfo.in_attack > 0)
        {
            x = false;
        }
        return x;
    }
    public int GetSoldierNum() {
        if(_isEmpty)
        {
            return 0;
        }
        return _shipInfo.hp;
    }
}
