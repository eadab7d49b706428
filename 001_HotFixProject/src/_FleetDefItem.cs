/*
 * Renders one P_ShipYardMonst list entry in one of three states. It is either a filled slot
 * showing the entry, an empty slot whose button requests a new entry, or a locked slot showing the
 * level from Cfg.ShipYard that unlocks it. In the filled state the same button repairs a damaged
 * entry, upgrades a full one that can still level, or does nothing. Refresh must supply the info
 * before Show reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class _FleetDefItem : ListItem
{
	private GameObject _objAdd;
	private GameObject _objUpgrade;
	private GameObject _objLock;
    private Button _btnAdd;
    private Button _btnUpgrade;
    private Image _image;
	private Image _imgIcon;
	private Text _txtName;
	private Text _txtLv;
    private GameObject _objUp;
    private GameObject _objMax;
    private Slider _sdrHp;
	private Text _txtUnlock;

    private P_ShipYardMonst _info;

    public override void OnCreate()
    {
	    _objAdd = transform.Find("ButtonAdd").gameObject;
	    _objUpgrade = transform.Find("ButtonUpgrade").gameObject;
	    _objLock = transform.Find("Lock").gameObject;

        _btnAdd = transform.Find<Button>("ButtonAdd", true);
        _btnUpgrade = transform.Find<Button>("ButtonUpgrade", true);
        _image = transform.Find<Image>("ButtonUpgrade/Image", true);
	    _imgIcon = transform.Find<Image>("ButtonUpgrade/ImageIcon", true);
	    _txtName = transform.Find<Text>("ButtonUpgrade/TextName", true);
	    _txtLv = transform.Find<Text>("ButtonUpgrade/Text_LvNub", true);
        _objUp = transform.Find("ButtonUpgrade/ImageUp").gameObject;
        _objMax = transform.Find("ButtonUpgrade/ImageMax").gameObject;
        _sdrHp = transform.Find<Slider>("ButtonUpgrade/Slider", true);
        _txtUnlock = transform.Find<Text>("Lock/Text", true);
    }

    public void Refresh(P_ShipYardMonst info, DefState state)
    {
        _info = info;
        SetState(state);
    }

    public void SetState(DefState state)
    {
        if (DefState.Def == state)
        {
            _objAdd.SetActive(false);
            _objUpgrade.SetActive(true);
            _objLock.SetActive(false);
            Show();
        }
        else if (DefState.Add == state)
        {
            _objAdd.SetActive(true);
            _objUpgrade.SetActive(false);
            _objLock.SetActive(false);
            _btnAdd.onClick.SetListener((() =>
            {
                int coolDownTime = Uinfo.Instance.ShipYard.refreshTime;
                if (coolDownTime > 0)
                {
                    // The fee is the cooldown in whole minutes, halved, plus one: 600 seconds
                    // gives 600/60/2+1 = 6.
                    _AlertYesNo alert = Alert.YesNo(Lang.Get("是否花费{0}氪晶消除搜寻冷却时间"),coolDownTime / 60 / 2 + 1);
                    alert.SetYesCallback(
                        () =>
                        {
                            Uinfo.Instance.ShipYard.AccTime(
                                () =>
                                {
                                    // The new entry is requested only after the speed-up call
                                    // reports back through its callback.
                                    Uinfo.Instance.ShipYard.GetNewMonst();
                                });
                            alert.Close();
                        });
                }
                else
                {
                    Uinfo.Instance.ShipYard.GetNewMonst();
                    // Without a cooldown the request runs at once, and the cooldown time is
                    // fetched again.
                    Uinfo.Instance.ShipYard.GetReflushTime(null);
                }
            }));
        }
        else
        {
            _txtUnlock.text = string.Format(Lang.Get("军港{0}级解锁"),Cfg.ShipYard.GetNextMonstUnlockLv());
            _objAdd.SetActive(false);
            _objUpgrade.SetActive(false);
            _objLock.SetActive(true);
        }
    }

    public void Show()
    {
        cfg_monst_yard cfg = (cfg_monst_yard)Cfg.Ship.GetShipBaseData(_info.ship_id);        
      
        // The colored tag is built first, and the finished string is passed to Lang.Get as its
        // key.
        _txtName.text =Lang.Get(string.Format("<Color={1}>{0}级军港守卫</Color>", cfg.qua, _ColorConfig.GetShipDefQuaColorText(cfg.qua)));
        _txtLv.text = cfg.ship_lv.ToString();
        // Fraction of soldiers left, from 0 to 1.
        _sdrHp.value = (float)_info.soldier / (float)cfg.hp_max;
        _image.sprite =  SpriteConfig.GetShipDefQuaIcon(cfg.qua);
        _imgIcon.sprite = Cfg.Ship.GetShipIconByString(_info.image);
        bool upgrade = Cfg.ShipYard.ShipMonstCanUpgrade(cfg.ship_lv, cfg.qua);
        _objUp.SetActive(upgrade);
        _objMax.SetActive(!upgrade);
        // A damaged entry hides both the upgrade and max markers, and its button repairs; repair
        // takes priority over upgrade.
        if (_info.soldier < cfg.hp_max)
        {
            _objUp.SetActive(false);
            _objMax.SetActive(false);
            _btnUpgrade.onClick.SetListener(Repair);
        }
        else
        {
            // A full entry upgrades when the config allows. Otherwise its listeners are cleared,
            // leaving the button with no action.
            if (upgrade)
                _btnUpgrade.onClick.SetListener(Upgrade);
            else
                _btnUpgrade.onClick.RemoveAllListeners();
        }
    }

    public void Repair()
    {
        var cost = Cfg.ShipYard.GetRepairCost();
        _AlertYesNo alert = Alert.YesNo(Lang.Get("是否花费{0}{1}修复守卫"),cost.count,Cfg.Item.GetItemName(cost.id));
        alert.SetYesCallback(
            () =>
            {
                // The local Repair runs only in the callback given to RepairShipMonst, and the
                // alert closes right after the request is sent.
                Uinfo.Instance.ShipYard.RepairShipMonst(_info.id,
                    () => { Uinfo.Instance.ShipYard.Repair(_info.id); });
                alert.Close();
            });
    }

    public void Upgrade()
    {
        Uinfo.Instance.ShipYard.UpgradeShipMonst(_info.id, null);
    }
}
