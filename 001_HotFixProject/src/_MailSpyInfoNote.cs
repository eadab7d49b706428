/*
 * A note panel for a spy mail section with nothing to show. Show activates the panel and picks the
 * title and message for the first missing part, in this order: soldier info, then main ships, then
 * the pair of yard and defending ships.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MailSpyInfoNote : MonoClass
{

    public _MailSpyInfoNote(Transform trans)
            : base(trans)
    {
        _textTitle = transform.Find<Text>("Text_title");
        _textContent = transform.Find<Text>("Text_desc");
    }

    public override void OnCreateMono()
    {
    }

    Text _textTitle;
    Text _textContent;

    public void Show(P_SpyMail _spyMail)
    {
        transform.gameObject.SetActive(true);
        // A soldier value of -1 takes priority over every other check.
        if (_spyMail.soldier == -1)
        {
            _textTitle.text = Lang.Get("兵力信息");
            _textContent.text = Lang.Get("本次侦察未能侦察到兵力信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
            return;
        }
        
        if (_spyMail.ship == null  )
        {
            _textTitle.text = Lang.Get("主力战舰");
            _textContent.text = Lang.Get("本次侦察未能侦察到主力战舰信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
            return;
        }
        
        // The defender note appears only when both yard and def_ship are null. If no check
        // matches, the panel is still shown with its previous text.
        if (_spyMail.yard == null && _spyMail.def_ship == null)
        {
            _textTitle.text = Lang.Get("防守战舰");
            _textContent.text = Lang.Get("本次侦察未能侦察到防守战舰信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
            return;
        }
    }

}
