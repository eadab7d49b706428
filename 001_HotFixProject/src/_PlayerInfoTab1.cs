/*
 * Each Refresh reads the player's current info and rewrites every field. OnShow calls it directly.
 * The name, photo, power and experience events go through RefreshIfShown, which skips the redraw
 * while the tab isn't active.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Commander tab: head, name, level with the experience of the level, power and state; the
/// rename button opens the name / portrait dialog. Name, head, level and power follow their
/// update events while the tab is shown.
/// </summary>
public class _PlayerInfoTab1 : TabViewBase
{
    private Image _imgHead;
    private Text _textName;
    private Text _textLevel;
    private Slider _sliderExp;
    private Text _textExp;
    private Text _textPower;
    private Text _textState;
    private Button _btnRename;

    public override void Awake()
    {
        _imgHead = transform.Find<Image>("Info/Head/Icon", true);
        _textName = transform.FindText("Info/TextName", true);
        _textLevel = transform.FindText("Info/TextLevel", true);
        _sliderExp = transform.Find<Slider>("Info/SliderExp", true);
        _textExp = transform.FindText("Info/SliderExp/Text", true);
        _textPower = transform.FindText("Info/TextPower", true);
        _textState = transform.FindText("Info/TextState", true);
        _btnRename = transform.FindButton("Info/BtnRename", true);
    }

    public override void OnCreate()
    {
        _btnRename.onClick.SetListener(() => DialogManager.Show<_D_ChangePlayerName>().OnShow());
        EventCenter.Instance.UpdatePlayerName.AddListener(RefreshIfShown);
        EventCenter.Instance.UpdatePlayerPhoto.AddListener(RefreshIfShown);
        EventCenter.Instance.UpdatePlayerPower.AddListener(RefreshIfShown);
        // The level argument of the experience event is ignored; the whole tab redraws.
        EventCenter.Instance.UpdatePlayerExp.AddListener(lv => RefreshIfShown());
    }

    public override void OnShow()
    {
        Refresh();
    }

    private void RefreshIfShown()
    {
        // The listeners stay registered while the tab is hidden, so this check keeps them from
        // touching UI that isn't shown.
        if (gameObject && gameObject.activeInHierarchy)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        P_PlayerInfo info = Uinfo.Instance.Player.Info;
        _imgHead.sprite = Cfg.Role.GetHeadIcon(info.uphoto);
        _textName.text = info.uname;
        _textLevel.text = Lang.Get("Lv.") + info.ulevel;
        // Experience needed comes from the role config of the current level; a missing entry or 0
        // is treated as max level.
        cfg_lv_role role = Cfg.Role.GetData(info.ulevel);
        int need = role != null ? role.role_exp : 0;
        // For example, uexp 150 of 600 gives 0.25; experience above the need clamps to 1, and need
        // 0 shows a full bar.
        _sliderExp.value = need > 0 ? Mathf.Clamp01((float)info.uexp / need) : 1f;
        // Shows text such as "150/600", or the max-level label when nothing is needed.
        _textExp.text = need > 0 ? info.uexp + "/" + need : Lang.Get("已满级");
        _textPower.text = GLobal.NumFormat(info.upower);
        _textState.text = GameText.GetStateName(info.ustate);
    }
}
