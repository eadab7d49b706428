/*
 * Displays one occupied planet as a list row and offers jump, retire, lord and repair actions for
 * it. OnCreate binds the row's widgets and handlers once. SetInfo then fills the row from a
 * P_StatePlanet, builds a P_WorldUnitInfo for world navigation and fetches castle details over
 * RPC. The action buttons stay hidden until that RPC answers, so the lord and repair handlers,
 * which read _planetDetail, only become clickable once it is set. Retire, lord and repair all
 * finish by calling _mainPage.Refresh to rebuild the list.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
///  列表 - 占领天体
/// </summary>
public class ListItem_StatePlanet
{
    private _D_StatePlanets _mainPage;
    private ObjectGroup UI;

    private P_StatePlanet _planetInfo;
    private P_WorldUnitInfo _planet;
    private P_NpcPlanetParams _planetDetail;
    private Text _textName;
    private Text _textState;
    private Text _textDefense;
    private Image _imgPlanet;
    private Button _btnBeLord;
    private Button _btnQuit;
    private Button _btnRepair;
    private Button _btnPosition;
    private Button _btnPlanet;

    private int _areaIndex;

    /// <summary>
    /// Closes every dialog, queues the planet as the world's next target position, and switches
    /// scene only when World is not already active.
    /// </summary>
    private void JumpToPosition()
    {
        DialogManager.CloseAllDialog();
        WorldTrigger.Inst.SetNextTargetPos(_planet.planet_id);
        if (_GameSceneManager.Instance.CurrentScene.Name != "World")
        {
            _GameSceneManager.Instance.SwitchScene("World");
        }
    }

    private void ShowDefenseInfo()
    {
        // A damaged planet shows its current value in red: hp 300 of 500 reads "300/500" with 300
        // coloured, while 500 of 500 shows plain.
        if (_planetInfo.hp < _planetInfo.hp_max)
        {
            _textDefense.text = string.Format(Lang.Get("天体防御 :") + " <Color=#ff3333>{0}</Color>/{1}", _planetInfo.hp, _planetInfo.hp_max);
        }
        else
        {
            _textDefense.text = string.Format(Lang.Get("天体防御 :") + " {0}/{1}", _planetInfo.hp, _planetInfo.hp_max);
        }
    }

    private void HideDefenseInfo()
    {
        _textDefense.text = "";
    }

    public void SetInfo(P_StatePlanet info)
    {
        _planetInfo = info;
        // The area index decides below whether a planet without a player lord still shows defense
        // and whether it can be claimed.
        _areaIndex = WorldPositionCul.GetAreaIndex(_planetInfo.castle_id);
        UI.gameObject.SetActive(true);
        _textName.text = string.Format(Lang.Get("Lv.{0} {1} {2}"), info.land_lv, Cfg.CastleName.GetPlanetName(info.castle_id), WorldPositionCul.PlanetId_to_WorldPos_String(info.castle_id));
        // A uid of exactly 10 takes the else branch, so the row is labelled with the local
        // player's state name instead of a player name.
        if (info.rebuild_uid > 10) // 实质上的领主不是0 ,中心天体玩家领主是10
        {
            _textState.text = string.Format(Lang.Get("所属 :") + " <Color=#84ffdeff>{0}</Color>", info.uname);
            ShowDefenseInfo();
        }
        else
        {
            _textState.text = string.Format(Lang.Get("所属 :") + " <Color=#24d3ffff>{0}</Color>", GameText.GetStateName(Uinfo.Instance.Player.Info.ustate));
            if (_areaIndex != WorldConfig.CENTER_AREA_INDEX)
            {
                HideDefenseInfo();
            }
            else
            {
                ShowDefenseInfo();
            }
        }

        _imgPlanet.sprite = WorldUtils.GetPlanetIcon(info.land_type, info.land_lv, Uinfo.Instance.Player.Info.ustate, info.castle_id);
        // All three actions start hidden and only the RPC callback below may reveal them, so a row
        // refilled for another planet does not keep stale buttons.
        _btnRepair.gameObject.SetActive(false);
        _btnQuit.gameObject.SetActive(false);
        _btnBeLord.gameObject.SetActive(false);
        // 接口数据
        _planet = new P_WorldUnitInfo();
        _planet.planet_id = _planetInfo.castle_id;
        _planet.land_lv = _planetInfo.land_lv;
        _planet.land_type = _planetInfo.land_type;
        _planet.planet_name2 = Cfg.CastleName.GetPlanetName(_planetInfo.castle_id);
        // The callback tests the captured info: a uid below 10 outside the centre area offers
        // becoming lord; otherwise retire appears only for the player's own planet and repair only
        // when hp is below hp_max, so uid 10 never shows the lord button.
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(new object[] { _planetInfo.castle_id }), delegate(P_NpcPlanetParams data)
        {
            _planetDetail = data;
            if (info.rebuild_uid < 10 && _areaIndex != WorldConfig.CENTER_AREA_INDEX)
            {
                _btnBeLord.gameObject.SetActive(true);
            }
            else
            {
                if (info.rebuild_uid == User.Uid)
                {
                    _btnQuit.gameObject.SetActive(true);
                }
                if (info.hp < info.hp_max)
                {
                    _btnRepair.gameObject.SetActive(true);
                }
            }
        });
    }

    public void Hide()
    {
        UI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Must run before SetInfo, because every widget field used there is looked up here by child
    /// name.
    /// </summary>
    public void OnCreate(ObjectGroup ui, _D_StatePlanets mainpage)
    {
        _mainPage = mainpage;
        UI = ui;
        _textName = UI.Get<Text>("TextName");
        _textState = UI.Get<Text>("TextState");
        _textDefense = UI.Get<Text>("TextDefense");
        _imgPlanet = UI.Get<Image>("ImgPlanet");
        _btnBeLord = UI.Get<Button>("Btn_BeLord");
        _btnQuit = UI.Get<Button>("Btn_Quit");
        _btnRepair = UI.Get<Button>("Btn_Repair");

        // The name label and icon carry their own Button components, so clicking either jumps to
        // the planet.
        UI.Get<Button>("TextName").onClick.AddListener(JumpToPosition);
        UI.Get<Button>("ImgPlanet").onClick.AddListener(JumpToPosition);

        _btnQuit.onClick.AddListener(() =>
        {
            WorldUtils.Inst.PlanetLordRetire(_planet.planet_id, RefreshMainPage);
        });

        _btnBeLord.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_BeNpcPlanetLord>()
                         .OnShow(_planet, _planetDetail, RefreshMainPage);
        });
        _btnRepair.onClick.AddListener(() =>
        {
            WorldUtils.Inst.RepairPlanet(_planetInfo.castle_id,
                                         _planetInfo.hp, _planetInfo.hp_max,
                                         _planetDetail.repairItem,
                                         () =>
                                         {
                                             RefreshMainPage();
                                         });
        });
    }

    private void RefreshMainPage()
    {
        _mainPage.Refresh();
    }
}
