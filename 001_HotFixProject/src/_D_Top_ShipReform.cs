/*
 * Shows the reform state of one ship by its id. OnShow stores the id and Refresh reads the ship
 * from the ship yard. Refresh compares the parts in the bag with what the next star level needs
 * and decides whether the button is usable. A click first checks CanUpgradeShipModel and shows a
 * shortage message if it fails; otherwise it calls ReformShip and redraws on success.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ship reform: the ship's current and next quality, the parts in the bag against the parts the
/// next star level needs, and the reform button (open from commander level UnlockReformLv).
/// </summary>
public class _D_Top_ShipReform : Dialog
{
    private Text _textName;
    private Text _textQuaNow;
    private Text _textQuaNext;
    private Text _textNeed;
    private Image _imgPart;
    private Button _btnReform;
    private int _shipId;

    protected override void InitRef()
    {
        _textName = transform.FindText("Main/TextName", true);
        _textQuaNow = transform.FindText("Main/Qua/Now", true);
        _textQuaNext = transform.FindText("Main/Qua/Next", true);
        _textNeed = transform.FindText("Main/Need/Text", true);
        _imgPart = transform.Find<Image>("Main/Need/Icon", true);
        _btnReform = transform.FindButton("Main/BtnReform", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnReform.onClick.SetListener(() =>
        {
            if (!Uinfo.Instance.ShipYard.CanUpgradeShipModel(_shipId))
            {
                MessageManager.Show(Lang.Get("材料不足"));
                return;
            }
            Uinfo.Instance.ShipYard.ReformShip(_shipId, () =>
            {
                MessageManager.Show(Lang.Get("改造成功"));
                Refresh();
            });
        });
    }

    public void OnShow(int shipId)
    {
        _shipId = shipId;
        Refresh();
    }

    private void Refresh()
    {
        P_ShipInfo ship = Uinfo.Instance.ShipYard.FindShip(_shipId);
        _textName.text = Cfg.Ship.GetShipName(ship.ship_id);
        _textQuaNow.text = ship.qua.ToString();
        // Counts as fully reformed only when both quality and star level are at their maximum.
        bool max = ship.qua == ship.GetMaxQua() && ship.star_lv == ship.max_star_lv;
        _textQuaNext.text = max ? Lang.Get("已满级") : (ship.star_lv + 1).ToString();

        int itemId = Cfg.Ship.GetPlayerShipData(ship.ship_id).itemid;
        // Parts needed for the step from the current star level. A missing bag entry counts as 0
        // owned, so a need of 5 shows 0/5.
        int need = Cfg.Ship.GetNextLvPickNum(ship.ship_id, ship.star_lv);
        P_ItemInBag item = Uinfo.Instance.Bag.GetItem(itemId);
        int own = item != null ? item.count : 0;
        _imgPart.sprite = Cfg.Item.GetItemIcon(itemId);
        _textNeed.text = own + "/" + need;
        // Disabled at the top level or below the unlock commander level. The part counts are still
        // shown either way.
        _btnReform.interactable = !max && Uinfo.Instance.Player.Info.ulevel >= Uinfo.Instance.ShipYard.UnlockReformLv;
    }
}
