/*
 * Shows floating text listing how a ship's attributes changed. Show stores the change, fills the
 * text from GetAttrDesc and plays a short rise-and-hide animation, so GetAttrDesc depends on Show
 * having set _change.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 属性变化提示
/// </summary>
public class _HintAttrChange : JDBehaviour {
    private Text _text;
    private P_ShipAttrChange _change;
    private Sequence _seq;

    public override void Awake()
    {
        _text = transform.Find<Text>("Text");
    }

    public void Show(P_ShipAttrChange change)
    {
        gameObject.SetActive(true);
        _change = change;

        _text.text = GetAttrDesc();

        // Killing the previous sequence lets a repeated Show restart the animation instead of two
        // sequences moving the same text.
        if(_seq != null) _seq.Kill();
        _seq = DOTween.Sequence();

        _text.transform.localPosition = new Vector3(0, -40, 0);
        // The text rises from y -40 to 40 over 0.6 s and waits 0.5 s, then the object hides
        // itself, about 1.1 s in all.
        _seq.Append(_text.transform.DOLocalMoveY(40, 0.6f).SetEase(Ease.Linear));
        _seq.AppendInterval(0.5f);
        _seq.OnComplete(() => gameObject.SetActive(false));
    }

    public string GetAttrDesc()
    {
        // Each of the five fields adds one line only when it is non-zero. Gains get a plus sign
        // and one colour tag, and losses keep their own minus sign under another. Example: laser
        // 12 and shield -5 give two lines, ending in +12 and -5.
        string str = string.Empty;
        if (_change.laser > 0)
            str += "<Color=#00ff33ff>" + Lang.Get("激光秒伤") + " +" + _change.laser + "</Color>\n";
        else if (_change.laser < 0)
            str += "<Color=#ff3333ff>" + Lang.Get("激光秒伤") + " " + _change.laser + "</Color>\n";

        if (_change.aircraft > 0)
            str += "<Color=#00ff33ff>" + Lang.Get("制空秒伤") + " +" + _change.aircraft + "</Color>\n";
        else if (_change.aircraft < 0)
            str += "<Color=#ff3333ff>" + Lang.Get("制空秒伤") + " " + _change.aircraft + "</Color>\n";

        if (_change.shield > 0)
            str += "<Color=#00ff33ff>" + Lang.Get("激光防御") + " +" + _change.shield + "</Color>\n";
        else if (_change.shield < 0)
            str += "<Color=#ff3333ff>" + Lang.Get("激光防御") + " " + _change.shield + "</Color>\n";

        if (_change.anti_aircraft > 0)
            str += "<Color=#00ff33ff>" + Lang.Get("制空防御") + " +" + _change.anti_aircraft + "</Color>\n";
        else if (_change.anti_aircraft < 0)
            str += "<Color=#ff3333ff>" + Lang.Get("制空防御") + " " + _change.anti_aircraft + "</Color>\n";

        if (_change.hp_change > 0)
            str += "<Color=#00ff33ff>" + Lang.Get("士兵载量") + " +" + _change.hp_change + "</Color>\n";
        else if (_change.hp_change < 0)
            str += "<Color=#ff3333ff>" + Lang.Get("士兵载量") + " " + _change.hp_change + "</Color>\n";

        return str;
    }
}
