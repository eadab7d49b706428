/*
 * Manages the ship experience dialog. `OnShow` binds three experience-item boxes to the configured
 * exp book ids and the ship, then `Refresh` draws the level, the experience within that level and
 * a progress bar from shipyard data. `ShipExpChanged` re-runs `Refresh`, and `ShipExpUIChanged`
 * previews extra experience through `RefreshExpUI`. A level-up shows a success message while the
 * dialog is visible.
 */
using UnityEngine.UI;
using UnityEngine;

public class _D_ShipUpgrade : Dialog
{

    private Text _txtLv;
    private Text _txtExp;
    private Slider _sliderExp;
    private ShipExpBox[] _itemList;

    private P_ShipInfo _shipInfo;
    private int _shipId;

    protected override void InitRef()
    {
        _txtLv = transform.Find<Text>("Main/Main/TextLv");
        _txtExp = transform.Find<Text>("Main/Main/TextExp");
        _sliderExp = transform.Find<Slider>("Main/Main/SliderExp");
        _itemList = new[]
        {
            new ShipExpBox(transform.Find("Main/Main/Exp01"), 0),
            new ShipExpBox(transform.Find("Main/Main/Exp02"), 50),
            new ShipExpBox(transform.Find("Main/Main/Exp03"), 70),
        };
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.ShipExpChanged.AddListener(Refresh);
        EventCenter.Instance.ShipExpUIChanged.AddListener(this.RefreshExpUI);
        EventCenter.Instance.ShipLvChanged.AddListener(this.ShowMessage);
    }

    public void OnShow(int shipId)
    {
        _shipId = shipId;
        _shipInfo = Uinfo.Instance.ShipYard.FindShip(shipId);
        // Box i pairs with `Cfg.Ship.ShipExpBookId[i]`, so that array needs at least as many
        // entries as `_itemList`.
        for (int i = 0; i < _itemList.Length; i++)
        {
            int itemId = Cfg.Ship.ShipExpBookId[i];
            _itemList[i].Init(itemId, _shipInfo.ship_id);
        }
        Refresh();
    }

    void Refresh()
    {
        P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
        int shipLv = shipInfo.ship_lv;
        _txtLv.text = Lang.Get("Lv.") + shipLv;
        int shipType = Cfg.Ship.GetShipType(shipInfo.ship_id);
        // Progress is measured from the current level's threshold. Example: thresholds 1000 at
        // that level and 1600 at the next, with `ship_exp` 1300, give "300/600" and a slider at
        // 0.5. At `MAX_LEVEL` the text and slider are left unchanged.
        long currentExp = shipInfo.ship_exp - Cfg.Ship.GetShipLvUpExp(shipType, shipLv);
        if (shipLv + 1 <= Cfg.Ship.MAX_LEVEL)
        {
            long nextLvUpExp = Cfg.Ship.GetShipLvUpExp(shipType, shipLv + 1) - Cfg.Ship.GetShipLvUpExp(shipType, shipLv);
            _txtExp.text = "<Color=#ffcc00>" + currentExp + "</Color>/" + nextLvUpExp;
            _sliderExp.value = (float)currentExp / (float)nextLvUpExp;
        }
    }

    public void RefreshExpUI(int num)
    {
        P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
        int shipLv = shipInfo.ship_lv;
        _txtLv.text = Lang.Get("Lv.") + shipLv;
        int shipType = Cfg.Ship.GetShipType(shipInfo.ship_id);
        long currentExp = shipInfo.ship_exp - Cfg.Ship.GetShipLvUpExp(shipType, shipLv);
        // Adds pending experience for preview. The text can exceed the level's span; Unity's
        // `Slider` clamps its value to the slider's range.
        currentExp += num;
        if (shipLv + 1 <= Cfg.Ship.MAX_LEVEL)
        {
            long nextLvUpExp = Cfg.Ship.GetShipLvUpExp(shipType, shipLv + 1) - Cfg.Ship.GetShipLvUpExp(shipType, shipLv);
            _txtExp.text = "<Color=#ffcc00>" + currentExp + "</Color>/" + nextLvUpExp;
            _sliderExp.value = (float)currentExp / (float)nextLvUpExp;
        }
    }

    private void ShowMessage()
    {
        // The message appears only while this dialog is active.
        if (this.gameObject.activeSelf)
        {
            MessageManager.Show(Lang.Get("战舰升级成功！"));
        }
    }
}
