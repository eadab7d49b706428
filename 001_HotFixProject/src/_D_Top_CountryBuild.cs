/*
 * Shows the state build panel: the state's level and experience, the builds left today, the cost
 * and reward of the next build, and the build action. OnShow reads the build count for the day,
 * looks up the next build's config row, and picks one of three menus: full, free or cost. It also
 * stores the required amounts in _needMetal, _needCrystal and _needEnergy. The build button checks
 * the daily allowance and those stored amounts, then calls State.Build and refreshes through
 * OnShow in its callback. Changes to resources also rerun OnShow through the UpdateResInfo
 * listener, so the cost colors and add buttons follow the player's stock.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_CountryBuild : Dialog
{
    private Image _imgState;
    private Text _textExp;     //经验
    private Text _textExpNeed; //需要经验
    private Slider _sliderExp;
    private Text _textLv;
    private Text _textMetal, _textCrystal, _textEnergy;
    private GameObject _costMenu;
    private GameObject _costEnergy;
    private GameObject _freeMenu;
    private GameObject _fullMenu;
    private Text _textLeftBuildCount;
    private Text _textPrize;
    private Button _btnBuild;
    private Button _addMetalBtn;
    private Button _addCrystalBtn;
    [SerializeField]
    private Button _addEnergyBtn;

    /// <summary>
    /// Cost of the next build, written by OnShow and read by the build button. They stay 0 until
    /// OnShow has run.
    /// </summary>
    private int _needMetal, _needCrystal, _needEnergy;
    /// <summary>
    /// Set just before a build request and cleared in its callback, so the reward-refresh event is
    /// broadcast at most once for that build.
    /// </summary>
    private bool needBroadcast;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitUI();
        _btnBuild.onClick.AddListener(() =>
        {
            if (Uinfo.Instance.DailyAction.CanStateBuild())
            {
                P_ResInfo resInfo = Uinfo.Instance.Res.Info;
                var res = ResType.Metal;
                bool hasEnough = true;
                // The checks run in the order metal, crystal, energy, and only the first shortage
                // is reported. With enough metal but too little crystal and energy, the dialog
                // opens for Crystal.
                if (resInfo.num_metal < _needMetal)
                {
                    res = ResType.Metal;
                    hasEnough = false;
                }
                else if (resInfo.num_crystal < _needCrystal)
                {
                    res = ResType.Crystal;
                    hasEnough = false;
                }
                else if (resInfo.num_energy < _needEnergy)
                {
                    res = ResType.Energy;
                    hasEnough = false;
                }

                if (hasEnough == false)
                {
                    var dialog = DialogManager.Show<_D_JumpConfirm>();
                    dialog.DoRes(res);
                    return;
                }

                // The flag is decided from the remaining count read before the request is sent,
                // not from the count after it.
                if (Uinfo.Instance.DailyAction.GetLeftStateBuildCount() == 11)
                {
                    needBroadcast = true;
                }

                StateInfo stateInfo = Uinfo.Instance.State;
                // The callback reports the experience and honor that were added, then calls OnShow
                // to redraw the counts, costs and reward for the following build.
                stateInfo.Build((addedExp, addedHonor) =>
                {
                    if (needBroadcast)
                    {
                        EventCenter.Instance.RefreshStateReward.Broadcast();
                        needBroadcast = false;
                    }
                    string stateName = GameText.GetStateName((Uinfo.Instance.Player.Info.ustate));
                    MessageManager.Show(Lang.Get("{0}经验") + "+" + addedExp, stateName);
                    MessageManager.Show(Lang.Get("指挥官功勋") + "+" + addedHonor, stateName);
                    OnShow();
                });
            }
            else
            {
                MessageManager.Show(Lang.Get("今日建设次数已满"));
            }
        });
        _addMetalBtn.onClick.SetListener(() =>
        {
            var dialog = DialogManager.Show<_D_JumpConfirm>();
            dialog.DoRes(ResType.Metal);
        });
        _addCrystalBtn.onClick.SetListener(() =>
        {
            var dialog = DialogManager.Show<_D_JumpConfirm>();
            dialog.DoRes(ResType.Crystal);
        });
        _addEnergyBtn.onClick.SetListener(() =>
        {
            var dialog = DialogManager.Show<_D_JumpConfirm>();
            dialog.DoRes(ResType.Energy);
        });
        // The resource payload is ignored. UpdateRes rereads everything through OnShow.
        EventCenter.Instance.UpdateResInfo.AddListener(UpdateRes);
    }

    private void UpdateRes(P_ResInfo obj)
    {
        OnShow();
    }

    private void InitUI()
    {
        int state = Uinfo.Instance.Player.Info.ustate;
        _imgState.sprite = SpriteConfig.GetStateIcon(state);
    }

    private void RefreshStateBuildInfo()
    {
        P_State info = Uinfo.Instance.State.Info;
        _textLv.text = Lang.Get("Lv.") + info.state_lv;

        // A required experience of 0 is the case with no next level. That branch shows "/∞" and a
        // full slider and also avoids dividing by zero. Otherwise, with exp 150 and a requirement
        // of 600, the slider is set to 0.25.
        int lvUpNeedExp = Cfg.State.GetLvUpNeedExp(info.state_lv);
        _textExp.text = info.state_exp.ToString();
        if (lvUpNeedExp != 0)
        {
            _textExpNeed.text = "/" + lvUpNeedExp;
            _sliderExp.normalizedValue = (float)info.state_exp / lvUpNeedExp;
            _textLeftBuildCount.text = Uinfo.Instance.DailyAction.GetLeftStateBuildCount().ToString();
        }
        else
        {
            _textExpNeed.text = "/∞";
            _sliderExp.normalizedValue = 1;
            _textLeftBuildCount.text = Uinfo.Instance.DailyAction.GetLeftStateBuildCount().ToString();
            return;
        }
    }

    /// <summary>
    /// 面板显示
    /// </summary>
    public void OnShow()
    {
        RefreshStateBuildInfo();
        P_State state = Uinfo.Instance.State.Info;
        int build = Uinfo.Instance.DailyAction.Info.state_build;
        // Once 11 or more builds are recorded for the day, only the full menu is shown and the
        // reward reads "---". The needed amounts are not rewritten here.
        if (build >= 11)
        {
            _costMenu.SetActive(false);
            _freeMenu.SetActive(false);
            _fullMenu.SetActive(true);
            _textPrize.text = "---";
            return;
        }

        _fullMenu.SetActive(false);
        // The config row is keyed by state level and the number of the next build. With 3 builds
        // done today, the row for build 4 is used.
        cfg_state_build cfgStateBuild = Cfg.State.GetData(state.state_lv, build + 1);
        /**免费 */
        if (cfgStateBuild.metal == 0 && cfgStateBuild.crystal == 0 && cfgStateBuild.energy == 0)
        {
            _needMetal = cfgStateBuild.metal;
            _needCrystal = cfgStateBuild.crystal;
            _needEnergy = cfgStateBuild.energy;
            _costMenu.SetActive(false);
            _freeMenu.SetActive(true);
        }
        /**消耗 */
        else
        {
            _costMenu.SetActive(true);
            _freeMenu.SetActive(false);
            // The energy slot is hidden when the build costs no energy, while metal and crystal
            // are always shown in the cost menu.
            _costEnergy.SetActive(cfgStateBuild.energy != 0);
            _needMetal = cfgStateBuild.metal;
            _needCrystal = cfgStateBuild.crystal;
            _needEnergy = cfgStateBuild.energy;
            _textMetal.text = "x" + GLobal.NumFormat(cfgStateBuild.metal);
            _textCrystal.text = "x" + GLobal.NumFormat(cfgStateBuild.crystal);
            _textEnergy.text = "x" + GLobal.NumFormat(cfgStateBuild.energy);

            // Each resource whose cost exceeds the current stock turns red and shows its add
            // button, which opens the jump dialog for that resource.
            if (cfgStateBuild.metal > Uinfo.Instance.Res.Info.num_metal)
            {
                _textMetal.color = Color.red;
                _addMetalBtn.gameObject.SetActive(true);
            }
            else
            {
                _textMetal.color = Color.white;
                _addMetalBtn.gameObject.SetActive(false);
            }
            if (cfgStateBuild.crystal > Uinfo.Instance.Res.Info.num_crystal)
            {
                _textCrystal.color = Color.red;
                _addCrystalBtn.gameObject.SetActive(true);
            }
            else
            {
                _textCrystal.color = Color.white;
                _addCrystalBtn.gameObject.SetActive(false);
            }
            if (cfgStateBuild.energy > Uinfo.Instance.Res.Info.num_energy)
            {
                _textEnergy.color = Color.red;
                _addEnergyBtn.gameObject.SetActive(true);
            }
            else
            {
                _textEnergy.color = Color.white;
                _addEnergyBtn.gameObject.SetActive(false);
            }
        }

        /**任务奖励插入/*/
        int stateProf = Uinfo.Instance.Player.Info.ustate;
        string profName = GameText.GetStateName(stateProf);
        // The reward line joins two rich-text colored parts: state experience (named after the
        // player's state) and honor, both taken from the same config row as the cost.
        var axp = string.Format("<Color=#FFCC00FF>{0}</Color>", string.Format(Lang.Get("{0}经验x{1}"), profName, GLobal.NumFormat(cfgStateBuild.exp)));
        var honor = string.Format("<Color=#00CCFFFF>{0}</Color>", string.Format(Lang.Get("个人功勋x{0}"), GLobal.NumFormat(cfgStateBuild.face)));

        _textPrize.text = axp + " " + honor;
    }

    protected override void InitRef()
    {
        _imgState = transform.Find<Image>("Main_01/Icon/Image");
        _textExp = transform.FindText("Main_01/Icon/Exp");
        _textExpNeed = transform.FindText("Main_01/Icon/NeedExp");
        _sliderExp = transform.Find<Slider>("Main_01/Icon/EXP/Slider");
        _textLv = transform.FindText("Main_01/Icon/EXP/TextLv");
        _textMetal = transform.FindText("Main_01/A01/Busy/Icon/Icon_01/Text");
        _textCrystal = transform.FindText("Main_01/A01/Busy/Icon/Icon_02/Text");
        _textEnergy = transform.FindText("Main_01/A01/Busy/Icon/Icon_03/Text");
        _costMenu = transform.Find("Main_01/A01/Busy").gameObject;
        _costEnergy = transform.Find("Main_01/A01/Busy/Icon/Icon_03").gameObject;
        _freeMenu = transform.Find("Main_01/A01/Free").gameObject;
        _fullMenu = transform.Find("Main_01/A01/Full").gameObject;
        _textLeftBuildCount = transform.FindText("Main_01/Btn/Text/Left");
        _textPrize = transform.FindText("Main_01/A01/Ms/Prize");
        _btnBuild = transform.FindButton("Main_01/Btn/BtnBuild");
        _addMetalBtn = transform.FindButton("Main_01/A01/Busy/Icon/Icon_01/AddMetalBtn");
        _addCrystalBtn = transform.FindButton("Main_01/A01/Busy/Icon/Icon_02/AddCrystalBtn");
        _addEnergyBtn = transform.FindButton("Main_01/A01/Busy/Icon/Icon_03/AddEnergyBtn");
    }
}
