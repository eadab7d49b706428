/*
 * Fills one ship slot of a fleet row. The constructor finds its widgets by child path.
 * RefreshShipInfo writes the name, level and soldier percentage, then applies colours and sprites
 * chosen by the ship's quality and star level.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MailScoutShipItem : MonoClass
{
    public _MailScoutShipItem(Transform trans)
            : base(trans)
    {

        _txtName = transform.Find<Text>("_txtName");
        _txtLvTitle = transform.Find<Text>("_txtLvTitle");
        _txtLv = transform.Find<Text>("_txtLv");
        _txtSoldier = transform.Find<Text>("_sliderSoldiers/_txtSoldier");
        _iconShip = transform.Find<Image>("_iconShip");
        _imgBg = transform.Find<Image>("_imgBg");
        _imgSlider = transform.Find<Image>("_sliderSoldiers/Fill Area/_imgSlider");
        _imgSoldier = transform.Find<Image>("_sliderSoldiers/_imgSoldier");
        _sliderSoldiers = transform.Find<Slider>("_sliderSoldiers");
    }

    private Text _txtName;
    private Text _txtLvTitle;
    private Text _txtLv;
    private Text _txtSoldier;
    private Image _iconShip;
    private Image _imgBg;
    private Image _imgSlider;
    private Image _imgSoldier;
    private Slider _sliderSoldiers;

    public void RefreshShipInfo(P_MailShipInfo info)
    {
        SetContent(info);
        SetColor(info);
    }

    private void SetContent(P_MailShipInfo info)
    {
        _txtName.text = Cfg.Ship.GetShipTypeName(info.ship_id) + " " + Cfg.Ship.GetShipName(info.ship_id);
        _txtLv.text = info.ship_lv.ToString();
        // The 100f forces float math before the ceiling. For example, 333 soldiers of 1000 HP
        // gives 33.3, which rounds up to 34.
        float unclamp = Mathf.CeilToInt(((100f) * info.soldier / info.hp_max));
        // The percentage is clamped to 0–100 so the text and slider stay in range.
        float numSoldier = Mathf.Clamp(unclamp, 0, 100);
        //未满血
        _txtSoldier.text = numSoldier + "%";
        // Below 100 the percentage text shows. At 100 the full-strength image shows instead, so
        // exactly one of the two is visible.
        _txtSoldier.gameObject.SetActive(Mathf.CeilToInt(numSoldier) < 100);
        //满血
        _imgSoldier.gameObject.SetActive(Mathf.CeilToInt(numSoldier) >= 100);
        // The slider receives the 0–100 percentage, not a 0–1 fraction.
        _sliderSoldiers.value = numSoldier;
    }

    private void SetColor(P_MailShipInfo info)
    {
        // The name, level title and level all use the same quality colour.
        _txtName.color = _ColorConfig.GetQuaColor(info.qua);
        _txtLvTitle.color = _ColorConfig.GetQuaColor(info.qua);
        _txtLv.color = _ColorConfig.GetQuaColor(info.qua);
        _imgBg.sprite = SpriteConfig.GetShipBgByQua(info.qua);
        _imgSlider.sprite = SpriteConfig.GetSlidsByQua(info.qua);
        _imgSoldier.sprite = SpriteConfig.GetSdsByQua(info.qua);
        // The icon depends on both the ship id and its star level.
        _iconShip.sprite = Cfg.Ship.GetShipIcon(info.ship_id, info.star_lv);
    }

}
