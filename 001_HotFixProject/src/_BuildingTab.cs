/*
 * Fills a building info panel from a building position and level. OnShow works out the building
 * type from the position and reads the next level's config. It fills in the costs, or dashes and a
 * top-level text when there is no next level, then shows either the upgrade button or the
 * construction countdown. OnCreate runs on the first OnShow and wires three things: the upgrade
 * button to the building team, a construction-finish listener filtered by position, and a
 * per-second countdown tick. Both the upgrade reply and the finish event redraw through OnShow,
 * reading the stored _buildingPos and _lv.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Building info tab (tab 0 of every building dialog, and the whole small building popup): the
/// building's description, what the next level costs (metal, crystal, energy, build time) and the
/// upgrade button, or the time left while a team is building it. Top level: no upgrade.
/// </summary>
public class _BuildingTab : TabViewBase
{
    /// <summary>
    /// Set by OnShow from the position, so it is only meaningful after the first show.
    /// </summary>
    public int _buildingType { get; private set; }
    protected int _buildingPos;
    protected int _lv;

    private Text _textDesc;
    private Text _textMetal;
    private Text _textCrystal;
    private Text _textEnergy;
    private Text _textTime;
    private Button _btnUpgrade;
    private GameObject _objConstructing;
    private Text _textLeft;
    /// <summary>
    /// OnCreate runs at every OnShow. The event listener and the time tick are added with
    /// AddListener and +=, so without this flag each show would register them again.
    /// </summary>
    private bool _created;

    public override void Awake()
    {
        _textDesc = transform.FindText("BuildingInfo/Text_Desc", true);
        _textMetal = transform.FindText("BuildingInfo/Cost/Metal/Text", true);
        _textCrystal = transform.FindText("BuildingInfo/Cost/Crystal/Text", true);
        _textEnergy = transform.FindText("BuildingInfo/Cost/Energy/Text", true);
        _textTime = transform.FindText("BuildingInfo/Text_Time", true);
        _btnUpgrade = transform.FindButton("BuildingInfo/Btn_Upgrade", true);
        _objConstructing = transform.Find("BuildingInfo/Constructing").gameObject;
        _textLeft = transform.FindText("BuildingInfo/Constructing/Text", true);
    }

    public override void OnCreate()
    {
        if (_created)
        {
            return;
        }
        _created = true;
        // The reply redraws at the same level in the constructing state. The level only changes
        // when the finish event reports it.
        _btnUpgrade.onClick.SetListener(() =>
        {
            Uinfo.Instance.BuildingTeam.StartConstructing(_buildingPos, info =>
            {
                OnShow(_buildingPos, _lv, true);
            });
        });
        // The event fires for every building, so only the one at this panel's position is handled.
        EventCenter.Instance.ConstructingFinish.AddListener(data =>
        {
            if (data.building_pos == _buildingPos)
            {
                OnConstructingFinish(data);
            }
        });
        TimeManager.Instance.TimePassSecond += ts =>
        {
            // The gameObject check makes the handler do nothing once the object is destroyed. The
            // text updates only while the panel is active and the countdown is showing.
            if (gameObject && gameObject.activeInHierarchy && _objConstructing.activeSelf)
            {
                _textLeft.text = Lang.Get("建造中") + " " + GLobal.TimeFormat(Uinfo.Instance.BuildingTeam.GetConstructingLeftTime(_buildingPos));
            }
        };
    }

    public virtual void OnShow(int buildingPos, int lv, bool isConstructing)
    {
        OnCreate();
        _buildingPos = buildingPos;
        _buildingType = DataBuilding.BuildingPosToBuildingType(buildingPos);
        _lv = lv;
        _textDesc.text = Cfg.Building.GetBuildingName(_buildingType);

        // Checking the top level first means lv + 1 is never looked up past the last level. At the
        // top level, next stays null, so the costs show dashes and the upgrade button hides.
        bool max = Cfg.Building.ReachMaxLv(_buildingType, lv);
        cfg_lv_building next = max ? null : Cfg.Building.GetData(_buildingType, lv + 1);
        _textMetal.text = next != null ? GLobal.NumFormat(next.need_metal) : "-";
        _textCrystal.text = next != null ? GLobal.NumFormat(next.need_crystal) : "-";
        _textEnergy.text = next != null ? GLobal.NumFormat(next.need_energy) : "-";
        _textTime.text = next != null ? GLobal.TimeFormat(next.need_time) : Lang.Get("已满级");

        _objConstructing.SetActive(isConstructing);
        // The upgrade button needs both: no build running and a next level to go to.
        _btnUpgrade.gameObject.SetActive(!isConstructing && next != null);
        if (isConstructing)
        {
            // Sets the countdown at once instead of waiting for the first tick.
            _textLeft.text = Lang.Get("建造中") + " " + GLobal.TimeFormat(Uinfo.Instance.BuildingTeam.GetConstructingLeftTime(buildingPos));
        }
    }

    protected virtual void OnConstructingFinish(P_BuildingTeamInfo data)
    {
        // Takes the level from the server's event and drops the constructing state, which brings
        // the upgrade button back if there is another level.
        OnShow(_buildingPos, data.building_level, false);
    }
}
