/*
 * Shows one of the two rebel-state ship slots inside a prebuilt ObjectGroup. Show takes the ship
 * table, the slot to display and the purchase state. A bought slot hides itself; otherwise the
 * name, icon, four stats and trait sliders are filled from the ship config. When the table has
 * exactly two rows, arrows compare this ship with the other one, and the panel is placed left,
 * right or centre depending on whether the other slot is still unbought.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _RebelShipItem
{
    ObjectGroup UI;

    /// <summary>
    /// Sprite paths for the comparison arrows: down when this ship's value is lower than the
    /// other's, up otherwise.
    /// </summary>
    const string DownArrowPath = "Icon/icon_162";
    const string UpArrowPath = "Icon/icon_163";

    public _RebelShipItem(ObjectGroup ui)
    {
        UI = ui;
    }
    public void Show(string[][] shipArr, int index, P_Rebel_state rebelInfo)
    {
        // Slot 0 maps to get_first and any other index maps to get_second; a value of 1 marks that
        // slot as bought.
        bool Buyed;
        if (index == 0)
        {
            Buyed = rebelInfo.get_first == 1;
        }
        else
        {
            Buyed = rebelInfo.get_second == 1;
        }

        bool otherBuyed;
        if (index == 0)
        {
            otherBuyed = rebelInfo.get_second == 1;
        }
        else
        {
            otherBuyed = rebelInfo.get_first == 1;
        }

        if (Buyed)
        {
            UI.gameObject.SetActive(false);
            return;
        }
        UI.gameObject.SetActive(true);

        // The ship id is the first column of the chosen row, for example shipArr[1][0] for slot 1.
        int shipID = Convert.ToInt32(shipArr[index][0]);
        // The rare badge appears only on slot 0.
        UI.Get<GameObject>("Image_Rare").SetActive(index == 0);
        var shipTrait = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(shipID).ship_trait);
        var shipData = Cfg.Ship.GetPlayerShipData(shipID);
        var shipInfo = Cfg.Ship.ToShipInfo(shipID);
        UI.Get<Image>("Airship_Images").sprite = Cfg.Ship.GetShipIcon(shipID, shipData.star_lv);
        UI.Get<Text>("TextName").text = string.Format("{0}{1}", Cfg.Ship.ShipTypeTag[shipData.type], shipData.name);
        UI.Get<Text>("TextName").color = _ColorConfig.GetQuaColor(shipData.qua);

        UI.Get<Text>("Text_Title_1").text = string.Format("{0}:", shipInfo.GetEquipTypeName());
        UI.Get<Text>("Text_Title_2").text = string.Format("{0}:", Lang.Get("激光防御"));
        UI.Get<Text>("Text_Title_3").text = string.Format("{0}:", Lang.Get("制空防御"));
        UI.Get<Text>("Text_Title_4").text = string.Format("{0}:", Lang.Get("士兵载量"));
        UI.Get<Text>("Text_Num_1").text = shipInfo.GetFirePower().ToString();
        UI.Get<Text>("Text_Num_2").text = shipInfo.shield.ToString();
        UI.Get<Text>("Text_Num_3").text = shipInfo.anti_aircraft.ToString();
        UI.Get<Text>("Text_Num_4").text = shipInfo.hp_max.ToString();

        // Trait values are read on a 0 to 100 scale: a fire trait of 75 sets the slider to 0.75.
        UI.Get<Slider>("Slider_1").normalizedValue = shipTrait.fire / 100f;
        UI.Get<Slider>("Slider_2").normalizedValue = shipTrait.shield / 100f;
        UI.Get<Slider>("Slider_3").normalizedValue = shipTrait.anti_aircraft / 100f;
        UI.Get<Slider>("Slider_4").normalizedValue = shipTrait.hp_max / 100f;

        // Comparison and placement run only for a two-row table; with any other length, the arrows
        // and the position are left as they were.
        if (shipArr.Length == 2)
        {
            int otherShipID = Convert.ToInt32(shipArr[1 - index][0]);
            var otherShipInfo = Cfg.Ship.ToShipInfo(otherShipID);
            var imageArrow1 = UI.Get<Image>("Image_Arrow_1");
            var imageArrow2 = UI.Get<Image>("Image_Arrow_2");
            var imageArrow3 = UI.Get<Image>("Image_Arrow_3");
            var imageArrow4 = UI.Get<Image>("Image_Arrow_4");
            // The fire-power arrow shows whenever the two values differ, pointing up or down. The
            // other three show only when this ship is lower, so they only ever appear as down
            // arrows.
            imageArrow1.gameObject.SetActive(shipInfo.GetFirePower() != otherShipInfo.GetFirePower());
            imageArrow2.gameObject.SetActive(shipInfo.shield < otherShipInfo.shield);
            imageArrow3.gameObject.SetActive(shipInfo.anti_aircraft < otherShipInfo.anti_aircraft);
            imageArrow4.gameObject.SetActive(shipInfo.hp_max < otherShipInfo.hp_max);
            imageArrow1.sprite = AssetBundleLoader.Load<Sprite>(shipInfo.GetFirePower() < otherShipInfo.GetFirePower() ? DownArrowPath : UpArrowPath);
            imageArrow2.sprite = AssetBundleLoader.Load<Sprite>(shipInfo.shield < otherShipInfo.shield ? DownArrowPath : UpArrowPath);
            imageArrow3.sprite = AssetBundleLoader.Load<Sprite>(shipInfo.anti_aircraft < otherShipInfo.anti_aircraft ? DownArrowPath : UpArrowPath);
            imageArrow4.sprite = AssetBundleLoader.Load<Sprite>(shipInfo.hp_max < otherShipInfo.hp_max ? DownArrowPath : UpArrowPath);

            // If the other slot is already bought, this panel is alone and sits centred at x 0;
            // otherwise slot 0 goes to x -160 and slot 1 to x 160.
            if (otherBuyed)
            {
                UI.transform.localPosition = new Vector3(0, 10, 0);
            }
            else
            {
                switch (index)
                {
                    case 0:
                        UI.transform.localPosition = new Vector3(-160, 10, 0);
                        break;
                    case 1:
                        UI.transform.localPosition = new Vector3(160, 10, 0);
                        break;
                }
            }
        }
    }
}
