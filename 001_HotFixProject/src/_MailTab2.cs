/*
 * Shows a scout mail in one reusable tab. A scout report lists resources, soldier count, ships and
 * an info note; every other mail type shows a text-only view. OnShow picks the path by mail type.
 * SCOUT mails parse their JSON params into a P_SpyMail and fill the success view. Other types fill
 * the fail view from mail config text and take an id from the coordinates in the params. Either
 * path sets _cid, which the rescout buttons pass to ReScout; ReScout checks the map at that spot,
 * then jumps to the world scene and opens the reconnaissance dialog after the jump.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson;

public class _MailTab2 : MailTab
{
    private Text _textMetal;
    private Text _textCrystal;
    private Text _textEnergy;
    private Text _textSoldierNum;
    private Text _textPower;
    private Text _textTitle;//标题
    private Text _textTitleResult;//侦查结果
    private Text _textContent;//侦查信息

    private GameObject _failView;
    private GameObject _successView;
    private Transform _successContent;

    private GameObject _resObj;
    private GameObject _soldierObj;
    private GameObject _mainShipObj;
    private GameObject _defenseShipObj;

    private Button _btnDelOneEmail;
    private Button _btnDelOneEmail2;
    private Button _btnReScout;
    private Button _btnReScout2;
    private Button _btnShare;
    private GameObject _BtnDeleShare;

    private RectTransform _mask_Bottom;
    private RectTransform _viewRect;

    /// <summary>
    /// Mail last passed to OnShow; the fail-view rescout and the share button read it, and
    /// OnShowScout leaves it unchanged.
    /// </summary>
    private P_Mail _info;
    private P_SpyMail _spyMail;
    /// <summary>
    /// Target id used by rescout: the castle id from the spy mail, or a planet id worked out from
    /// "[x,y]" in the mail params; 0 means no target, and both rescout handlers then do nothing.
    /// </summary>
    private int _cid;

    private _MailScoutShip _mainShip;
    private _MailScoutDefShip _defenseShip;
    private _MailSpyInfoNote _mailSpyInfoNote;
    /// <summary>
    /// First map entry found by ReScout, kept so ShowScout can open the reconnaissance dialog for
    /// it after the scene jump.
    /// </summary>
    private P_WorldUnitInfo _energyPosInfo;

    /// <summary>
    /// Scratch map handed to the main ship widget and cleared before each refresh; it is only
    /// created in OnCreateMono, so that must run before any scout mail is shown.
    /// </summary>
    private Dictionary<int, int> _dicTeam;
    public _MailTab2(Transform trans) : base(trans)
    {
        // Nodes 03 and 04 are looked up twice: once to build the ship widgets and again as plain
        // GameObjects whose active state this class toggles.
        _mainShip = new _MailScoutShip(this.transform.Find<Transform>("SuccessView/Viewport/Content/03", true));
        _defenseShip = new _MailScoutDefShip(this.transform.Find<Transform>("SuccessView/Viewport/Content/04", true));
        _mailSpyInfoNote = new _MailSpyInfoNote(this.transform.Find<Transform>("SuccessView/Viewport/Content/05", true));
        _textMetal = this.transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_metal");
        _textCrystal = this.transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_crystal");
        _textEnergy = this.transform.Find<Text>("SuccessView/Viewport/Content/01/Text_res/Text_energy");
        _textSoldierNum = this.transform.Find<Text>("SuccessView/Viewport/Content/02/Text_soldier");
        _textPower = this.transform.Find<Text>("SuccessView/Viewport/Content/02/Text_power");
        _textTitle = this.transform.Find<Text>("Text_title");//公共Text
        _textTitleResult = this.transform.Find<Text>("FailView/view/Text_title");
        _textContent = this.transform.Find<Text>("FailView/view/Text_content");
        _failView = this.transform.Find<Transform>("FailView").gameObject;
        _successView = this.transform.Find<Transform>("SuccessView").gameObject;
        _viewRect = this.transform.Find<RectTransform>("SuccessView/Viewport");
        _mask_Bottom = this.transform.Find<RectTransform>("Mask_Bottom");
        _successContent = this.transform.Find<Transform>("SuccessView/Viewport/Content");
        _resObj = this.transform.Find<Transform>("SuccessView/Viewport/Content/01").gameObject;
        _soldierObj = this.transform.Find<Transform>("SuccessView/Viewport/Content/02").gameObject;
        _mainShipObj = this.transform.Find<Transform>("SuccessView/Viewport/Content/03").gameObject;
        _defenseShipObj = this.transform.Find<Transform>("SuccessView/Viewport/Content/04").gameObject;
        _btnDelOneEmail = this.transform.Find<Button>("FailView/Btn/Btn_dele1");
        _btnDelOneEmail2 = this.transform.Find<Button>("BtnDele/Btn_dele2");
        _btnReScout = this.transform.Find<Button>("FailView/Btn/Btn_ReScout");
        _btnReScout2 = this.transform.Find<Button>("BtnDele/Btn_reScout");
        _btnShare = this.transform.Find<Button>("BtnDele/Btn_share");
        _BtnDeleShare = this.transform.Find<Transform>("BtnDele").gameObject;

    }

    public override void OnCreateMono()
    {
        _mainShip.OnCreateMono();
        _defenseShip.OnCreateMono();
        _mailSpyInfoNote.OnCreateMono();
        _dicTeam = new Dictionary<int, int>(8);

        _btnDelOneEmail.onClick.AddListener(
            EventCenter.Instance.DeleteCurrentMail.Broadcast
            );
        _btnDelOneEmail2.onClick.AddListener(
            EventCenter.Instance.DeleteCurrentMail.Broadcast
            );
        // The fail view has no parsed spy mail, so the target name is cut out of the raw params
        // text by GetName.
        _btnReScout.onClick.AddListener(() =>
        {
            if (_cid != 0)
            {
                string nameScout = GetName(_info.@params);
                ReScout(nameScout);
            }
        });
        // The success view takes the name from the parsed report, so it also needs _spyMail to be
        // set.
        _btnReScout2.onClick.AddListener(() =>
        {
            if (_cid != 0 && _spyMail != null)
            {
                string nameScout = _spyMail.enemy_info.uname;
                ReScout(nameScout);
            }
        });
        _btnShare.onClick.AddListener(() =>
        {
            // The share button sits in the BtnDele group, which only OnShow of a SCOUT mail makes
            // visible, so _info is set whenever it can be clicked.
            IShareToChat.CreatShareInfo(ShareType.ScoutMail).ShareOnClick(_info.mid);
        });
    }

    public override void OnShow(P_Mail info)
    {
        this._info = info;

        // The mask is placed first because the viewport height is the title's y minus the mask's
        // y; OnShowScout uses a lower mask (136), which leaves a taller viewport.
        this._mask_Bottom.anchoredPosition = new Vector2(0, 205); 
        float viewHeight = _textTitle.rectTransform.localPosition.y - this._mask_Bottom.localPosition.y;
        this._viewRect.sizeDelta = new Vector2(this._viewRect.sizeDelta.x, viewHeight);
        if (info.mtype == (Int32)MailType.SCOUT)
        {
            // Only SCOUT mails carry a spy report as JSON in params; every other type falls
            // through to the text-only view.
            _spyMail = JsonMapper.ToObject<P_SpyMail>(this._info.@params);
            SetScoutSuccessUI();
            _BtnDeleShare.SetActive(true);
            return;
        }
        SetScoutedUI();
        _BtnDeleShare.SetActive(false);

    }

    public void OnShowScout(P_SpyMail spyMail)
    {
        _spyMail = spyMail;
        this._mask_Bottom.anchoredPosition = new Vector2(0, 136);
        float viewHeight = _textTitle.rectTransform.localPosition.y - this._mask_Bottom.localPosition.y;
        this._viewRect.sizeDelta = new Vector2(this._viewRect.sizeDelta.x, viewHeight);
        SetScoutSuccessUI();
        _BtnDeleShare.SetActive(false);
    }

    void SetScoutSuccessUI()
    {
        // The tab is reused across mails, so every section is hidden first and then only the ones
        // with data are turned back on.
        InitObjActive();

        _successContent.localPosition = Vector3.zero;
        string state = GameText.GetStateName(_spyMail.enemy_info.ustate);
        Int32 uLevel = _spyMail.enemy_info.ulevel;
        string uName = _spyMail.enemy_info.uname;
        this._cid = _spyMail.enemy_info.castle_id;

        _textTitle.gameObject.SetActive(true);
        // A castle id of 0 gives a title without coordinates; otherwise the castle id is turned
        // into map coordinates and shown in brackets.
        if (this._cid == 0)
        {
            _textTitle.text = string.Format(Lang.Get("对 <Color=#ff9900ff>[{0}] Lv.{1} {2}</Color> 侦察，结果如下"), state, uLevel, uName);
        }
        else
        {
            Vector2 pos = GLobal.GetCoordByCastleId(_spyMail.enemy_info.castle_id);
            _textTitle.text = string.Format(Lang.Get("对<Color=#ff9900ff>[{0}] Lv.{1} {2} [{3},{4}]</Color>侦察，结果如下"), state, uLevel, uName, pos.x, pos.y);
        }

        SetScoutToWorld(_textTitle);//可传入的textUI 要加上 TextUnderLine 组件
        _textTitleResult.text = Lang.Get("侦察成功");

        RefreshRes();

        // A soldier value of -1 hides the soldier, ship and defense sections. Ships show only when
        // soldier data exists, and defenses only when ships also exist.
        if (_spyMail.soldier != -1)
        {
            _soldierObj.SetActive(true);
            long soldier = _spyMail.soldier;
            _textSoldierNum.text = string.Format(Lang.Get("兵营总兵力为：{0}"), GLobal.NumFormat(soldier));
            _textPower.text = string.Format(Lang.Get("战力：{0}"), _spyMail.fight);
            if (_spyMail.ship != null)
            {
                _dicTeam.Clear();
                _mainShipObj.SetActive(true);
                _mainShip.RefreshShipList(_spyMail.ship, 1, _dicTeam);
                if (_spyMail.yard != null || _spyMail.def_ship != null)
                {
                    _defenseShipObj.SetActive(true);
                    _defenseShip.RefreshShipList(_spyMail.yard, _spyMail.def_ship);
                    // Returning here skips the info note, so the note appears only when the
                    // defense section is not shown.
                    return;
                }
            }
        }

        _mailSpyInfoNote.Show(_spyMail);
    }

    void SetScoutedUI()
    {
        _failView.SetActive(true);
        _successView.SetActive(false);

        _textTitle.gameObject.SetActive(false);
        // Title and description come from the mail config for this type and params, not from a
        // parsed report.
        _textTitleResult.text = Cfg.Mail.GetMailInTitle(_info.mtype, _info.@params);
        _textContent.text = Cfg.Mail.GetMailInDesc(_info.mtype, _info.@params);
        SetScoutToWorld(_textContent);
        _cid = GetCid(_info.@params);
        // Only SCOUTED mails offer rescouting from the fail view; any other type hides the button.
        if (_info.mtype == (Int32)(MailType.SCOUTED))
        {
            this._btnReScout.gameObject.SetActive(true);
        }
        else
        {
            this._btnReScout.gameObject.SetActive(false);
        }

    }

    void RefreshRes()
    {
        _resObj.SetActive(true);

        // Negative resource counts are shown as 0.
        _textMetal.text = GLobal.NumFormat(_spyMail.res.num_metal < 0 ? 0 : _spyMail.res.num_metal);
        _textCrystal.text = GLobal.NumFormat(_spyMail.res.num_crystal < 0 ? 0 : _spyMail.res.num_crystal);
        _textEnergy.text = GLobal.NumFormat(_spyMail.res.num_energy < 0 ? 0 : _spyMail.res.num_energy);
    }

    void InitObjActive()
    {
        _failView.SetActive(false);
        _successView.SetActive(true);

        _mailSpyInfoNote.SetVisible(false);
        _soldierObj.SetActive(false);
        _mainShipObj.SetActive(false);
        _defenseShipObj.SetActive(false);
    }
    /// <summary>
    /// Takes the last "[x,y]" pair in the text and converts it to a planet id; e.g.
    /// "...[12,34]...[56,78]" gives the id for (56,78). It returns 0 when the text has no such
    /// pair.
    /// </summary>
    Int32 GetCid(string content)
    {
        Vector2 res = Vector2.zero;
        Regex regex = new Regex(@"\[([0-9]+),([0-9]+)\]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        MatchCollection match = regex.Matches(content);
        if (match.Count > 0)
        {
            foreach (Match m in regex.Matches(content))
            {
                res.x = Convert.ToSingle(m.Groups[1].Value);
                res.y = Convert.ToSingle(m.Groups[2].Value);
            }
            int planetId = WorldPositionCul.WorldPosToPlanetId(res);
            return planetId;
        }
        return 0;
    }

    /// <summary>
    /// Returns the text between the last '$' or '&amp;' and the following '['; e.g. "$Name[12,34]"
    /// gives "Name". It returns an empty string when nothing matches.
    /// </summary>
    string GetName(string content)
    {
        string res = string.Empty;
        Regex regex = new Regex(@"[\$&]([^$&]+)\[", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        MatchCollection match = regex.Matches(content);
        if (match.Count > 0)
        {
            foreach (Match m in regex.Matches(content))
            {
                res = m.Groups[1].Value;
            }
            return res;
        }
        return res;
    }

    void ShowScout()
    {
        DialogManager.Show<_D_Reconnaissance>().OnShow(_energyPosInfo);

    }

    void ReScout(string scoutName)
    {
        // Asks the server for the map entry at _cid. If the list is empty, or the first entry's
        // planet name differs from the scouted name, the target is taken to have fled and an alert
        // is shown instead of jumping.
        WorldNetwork.Inst.getLocalMapByPos(_cid, false, (l, a) =>
        {
            if (l.Count > 0)
            {
                _energyPosInfo = l[0];
                if (scoutName == _energyPosInfo.planet_name)
                {
                    DialogManager.CloseAllDialog();
                    // The after-jump action and the target position are registered before any
                    // scene switch, so they are in place when the world view loads.
                    WorldTrigger.Inst.SetAcAfterJump((Action)ShowScout);
                    WorldTrigger.Inst.SetNextTargetPos(_cid);
                    // In the world scene already, the registered target is left for WorldTrigger
                    // to handle; otherwise the world entry step is skipped and the scene is
                    // switched.
                    if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                    {
                        WorldTrigger.Inst.SkipWorldEnter();
                        _GameSceneManager.Instance.SwitchScene(("World"));
                    }
                }
                else
                {
                    Alert.Ok(Lang.Get("目标已逃离，无法继续侦察"));
                }
            }
            else
            {
                Alert.Ok(Lang.Get("目标已逃离，无法继续侦察"));
            }

        });
    }

    void SetScoutToWorld(Text jumpText)
    {
        // Only a Text that is actually a TextUnderLine gets the coordinate callback; a plain Text
        // is left as it is.
        TextUnderLine tuLine = jumpText as TextUnderLine;
        if (tuLine != null)
        {
            // Clicking a coordinate closes all dialogs, turns the coordinate into a planet id as
            // the next target, and switches to the world scene if needed.
            tuLine._CoordCallback = (Vector2 coord) =>
            {
                DialogManager.CloseAllDialog();
                WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
                if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                {
                    _GameSceneManager.Instance.SwitchScene(("World"));
                }
            };
        }
    }

}
