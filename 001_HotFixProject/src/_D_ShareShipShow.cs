/*
 * Shows a floating card for a shared ship near a given world position. The card has the name in
 * its quality color, four stats, four trait bars and a score. Show places the card, starts a
 * looping hover tween and animates the bars from zero. OnCreate must run first, because it caches
 * the card size, root size and sliders that Show relies on. OnClose stops the sound Show started
 * and kills the current hover tween.
 */
using DG.Tweening;
using UnityEngine;

// 分享战舰查看
public class _D_ShareShipShow : Dialog
{
    #region data

    /// <summary>
    /// Root and card sizes are cached once; RegularPos uses them to keep the card horizontally
    /// inside the root.
    /// </summary>
    private Vector2 _rootSize;
    private Vector2 _cardSize;
    private bool _isMyshare;
    /// <summary>
    /// Rest position of the card in local space; Hover wanders around it.
    /// </summary>
    private Vector3 _pos;
    private UnityEngine.UI.Slider[] _slider;
    /// <summary>
    /// Seconds a bar would take to fill from 0 to 1; each bar runs for this value times its own
    /// target.
    /// </summary>
    private float _baseTime;
    private Tween _hover;

    #endregion

    protected override void InitRef()
    {
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _baseTime = 2f;
        _cardSize = UI.Get<RectTransform>("ShipNode_1").sizeDelta;
        _rootSize = transform.GetComponent<RectTransform>().sizeDelta;
        _slider = new[]
        {
            UI.Get<UnityEngine.UI.Slider>("Slider_1"),
            UI.Get<UnityEngine.UI.Slider>("Slider_2"),
            UI.Get<UnityEngine.UI.Slider>("Slider_3"),
            UI.Get<UnityEngine.UI.Slider>("Slider_4")
        };
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    public void Show(P_ShipInfo shipInfo, Vector3 pos, bool isMyshare)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.Sound,75, 1f, 0f, 0f, 1f, true);
        _isMyshare = isMyshare; // 用于设置显示切位置
        SetPostion(pos);
        var shipTrait = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(shipInfo.ship_id).ship_trait);
        UI.Get<UnityEngine.UI.Image>("Airship_Images").sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id,shipInfo.star_lv);
        UI.Get<UnityEngine.UI.Text>("TextName").text = GetShipText(shipInfo);
        UI.Get<UnityEngine.UI.Text>("TextName").color = _ColorConfig.GetQuaColor(shipInfo.qua);
        UI.Get<UnityEngine.UI.Text>("Text_Title_1").text = string.Format("{0}:", shipInfo.GetEquipTypeName());
        UI.Get<UnityEngine.UI.Text>("Text_Title_2").text = string.Format("{0}:", Lang.Get("激光防御"));
        UI.Get<UnityEngine.UI.Text>("Text_Title_3").text = string.Format("{0}:", Lang.Get("制空防御"));
        UI.Get<UnityEngine.UI.Text>("Text_Title_4").text = string.Format("{0}:", Lang.Get("士兵载量"));
        UI.Get<UnityEngine.UI.Text>("Text_Num_1").text = shipInfo.GetFirePower().ToString();
        UI.Get<UnityEngine.UI.Text>("Text_Num_2").text = shipInfo.shield.ToString();
        UI.Get<UnityEngine.UI.Text>("Text_Num_3").text = shipInfo.anti_aircraft.ToString();
        UI.Get<UnityEngine.UI.Text>("Text_Num_4").text = shipInfo.hp_max.ToString();

        // Traits are read as percentages. A trait of 75 gives a target of 0.75 and a tween of 2 ×
        // 0.75 = 1.5 seconds, so every bar fills at the same 0.5 per second, and a zero trait
        // gives a zero-length tween.
        var uf = shipTrait.fire / 100f;
        var us = shipTrait.shield / 100f;
        var ud = shipTrait.anti_aircraft / 100f;
        var uh = shipTrait.hp_max / 100f;
        // Resetting to 0 first makes each Show replay the fill even when the dialog is reused.
        _slider[0].value = 0;
        DOTween.To(() => 0, x => _slider[0].value = x, uf, _baseTime * uf);

        _slider[1].value = 0;
        DOTween.To(() => 0, x => _slider[1].value = x, us, _baseTime * us);

        _slider[2].value = 0;
        DOTween.To(() => 0, x => _slider[2].value = x, ud, _baseTime * ud);

        _slider[3].value = 0;
        DOTween.To(() => 0, x => _slider[3].value = x, uh, _baseTime * uh);
        UI.Get<UnityEngine.UI.Text>("Text_atk").text = string.Format(Lang.Get("战舰评分")+" : {0}",Cfg.Ship.GetShipScore(shipInfo.ship_id));
    }
    
    private string GetShipText(P_ShipInfo info)
    {
        // The star level indexes ReformNum directly, so it must lie within that array's range.
        var str = string.Format("<Color={1}>[{0}] {2} {3}</Color>",
            Cfg.Ship.GetShipTypeName(info.ship_id),
            _ColorConfig.GetQuaColorText(info.qua),
            Cfg.Ship.GetShipName(info.ship_id),
            Constans.ReformNum[info.star_lv]);
        return str;
    }

    private void SetPostion(Vector3 pos)
    {
        // The point is converted into this dialog's local space before the offsets and bounds,
        // which are in local units, are applied.
        pos = transform.InverseTransformPoint(pos);

        _pos = RegularPos(pos);
        UI.Get<RectTransform>("ShipNode_1").localPosition = _pos;
        Hover();
    }

    private Vector3 RegularPos(Vector3 transPos)
    {
        // The cast binds before the division, so a card height of 201 gives 100 + 20 = 120.
        var comparePos = (int)_cardSize.y / 2 + 20;
        // Cards for the player's own shares sit two thirds of a card width left of the point;
        // other cards sit the same distance to the right.
        var offSetInit = (int)(_isMyshare ? (-_cardSize.x) * 2 / 3 : _cardSize.x * 2 / 3);
        transPos += new Vector3(offSetInit, comparePos);
        transPos = new Vector3(
            Mathf.Clamp(transPos.x, -_rootSize.x / 2 + _cardSize.x / 2, _rootSize.x / 2 - _cardSize.x / 2),
            transPos.y, transPos.z);
        // Take a card of 300×200, a root of 1000×800, a share that is not the player's own, and a
        // point at (400, 300). The offset is (200, 120), giving (600, 420), and x is clamped to
        // -350..350, so it becomes 350. Since 420 exceeds 400 - 100 = 300, y drops by 240 to 180,
        // which puts the card below the point. Y is moved this way but is never clamped.
        if (transPos.y > _rootSize.y / 2 - _cardSize.y / 2)
        {
            transPos -= new Vector3(0, comparePos * 2);
        }

        return transPos;
    }

    private void Hover()
    {
        // Moves to a random point within 16 units of the rest position over 4 seconds. OnComplete
        // calls Hover again, so the motion repeats until the tween held in _hover is killed.
        var hoverDel = Random.insideUnitCircle * 16;
        _hover = UI.Get<RectTransform>("ShipNode_1").DOLocalMove(_pos + (Vector3) hoverDel, 4f).SetEase(Ease.Linear)
            .OnComplete(Hover);
    }

    protected override void OnClose()
    {
        Game.Instance.AudioManager.StopSound(AudioType.Sound,0.25f);
        // Kill(false) stops the tween without jumping to its end, so the card stays where it is.
        _hover?.Kill(false);
    }
}
