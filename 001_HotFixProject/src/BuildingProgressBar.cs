/*
 * Drives one building's floating progress bar: a slider with remaining-time text, a type icon, and
 * up to three speed-up buttons. Callers pass timing data to SetProgressTime. It may reject the
 * update, or else switch the bar's type through SetType when the type changes, then fill in the
 * slider. SetProgressFinish hides the bar and resets that state, so the next SetProgressTime
 * starts fresh. SetButton picks the visible buttons by reading the shared Uinfo data for
 * _buildingPos, and it reruns when a subscribed EventCenter event concerns this position. Button
 * clicks go to OnClickSpeedUp, which acts on the _oriFree and _otherFree flags left by the last
 * SetButton call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum ProgressBarType
{
    /// <summary>
    /// None marks a bar with no active job; SetProgressFinish returns to it, and SetButton hides
    /// every button for it.
    /// </summary>
    None = -1,
    /// <summary>
    /// The order Build, Mat, Tech, Soldier matches indexes 0 to 3 of _typeIcon, which SetType
    /// relies on.
    /// </summary>
    Build,
    Mat,
    Tech,
    Soldier   
}

public class BuildingProgressBar
{
    public Slider _slider;
    public Button _freeBtn;
    public Button _speedupBtn;
    public Button _otherSpeedupBtn;
    public Image _otherSpeedupIcon;
    public Transform _btnRoot;
    public Text _leftText;
    public GameObject[] _typeIcon;
    public Transform _barRoot;
    public Transform transform { get; private set; }
    ObjectGroup _objGroup;
    /// <summary>
    /// Indexed by other_free / 300 - 1 in SetButton, so the order filled in by the constructor
    /// matters.
    /// </summary>
    Sprite[] _timeIcons;

    int _buildingPos;
    bool _oriFree;
    bool _otherFree;
    /// <summary>
    /// Left-time threshold below which SetType and SetProgressTime hide the speed-up buttons;
    /// SetButton applies the same cutoff as a literal 5.
    /// </summary>
    int _limitTime = 5;
    /// <summary>
    /// When true, SetButton hides all speed-up buttons for a Build bar; any non-Build type forces
    /// it true.
    /// </summary>
    public bool _closeSpeed;
    Vector3 _buildingBoxPos;
    public ProgressBarType _type = ProgressBarType.None;
    P_BuildingTeamInfo _currentBuildingTeamInfo;
    _BuildingUI _buildingUi;

    /// <summary>
    /// Fallback bar offset for building positions that have no entry in _progressDiviationPos and
    /// are not above 100.
    /// </summary>
    readonly Vector3 _basicDiviationPos = new Vector3(-0.5f, -5f, 0);

    /// <summary>
    /// Bar offsets keyed by building position; keys 1, 2 and 3 also serve as the shared offsets for
    /// positions above 100, 200 and 300 in the constructor.
    /// </summary>
    readonly Dictionary<int, Vector3> _progressDiviationPos = new Dictionary<int, Vector3>()
    {
        {8, new Vector3(1.9f, -5f, 0f)},
        {10, new Vector3(-0.5f, -5f, 0f)},
        {6, new Vector3(1f, -5f, 0f)},
        {28, new Vector3(-1.7f, -5f, 0f)},
        {21, new Vector3(-0.5f, -5f, 0f)},
        {22, new Vector3(-0.5f, -5f, 0f)},
        {23, new Vector3(-0.5f, -5f, 0f)},
        {7, new Vector3(-0.5f, -5f, 0f)},
        {31, new Vector3(-0.5f, -5f, 0f)},
        {32, new Vector3(-0.5f, -5f, 0f)},
        {33, new Vector3(-0.5f, -5f, 0f)},
        {9, new Vector3(-0.5f, -5f, 0f)},
        {1, new Vector3(-1.1f, -5f, 0f)},
        {2, new Vector3(-1.1f, -5f, 0f)},
        {3, new Vector3(-1.1f, -5f, 0f)},
    };


    /// <summary>
    /// Looks up child widgets by fixed paths under t, so the prefab must contain each of them. The
    /// offset is chosen by exact key first, then by range: position 8 uses its own entry (1.9, -5,
    /// 0); position 215 has no entry and is above 200, so it takes the key-2 entry (-1.1, -5, 0);
    /// position 50 with no entry gets _basicDiviationPos. Listeners are registered last, once per
    /// instance.
    /// </summary>
    public BuildingProgressBar(Transform t, int buildingPos,_BuildingUI ui)
    {
        transform = t;
        _objGroup = t.GetComponent<ObjectGroup>();
        _slider = t.Find<Slider>("Loading/Slider");
        _freeBtn = t.FindButton("Icon/SpeedUp/FreeBtn");
        _leftText = t.FindText("Loading/Slider/Text");
        _speedupBtn = t.FindButton("Icon/SpeedUp/SpeedUpBtn");
        _typeIcon = new[]
        {
            t.Find("Loading/TypeIcon/Image_Build").gameObject,
            t.Find("Loading/TypeIcon/Image_Mat").gameObject,
            t.Find("Loading/TypeIcon/Image_Tech").gameObject,
            t.Find("Loading/TypeIcon/Image_Soldier").gameObject,
        };
        _timeIcons = new Sprite[]
        {
            _objGroup.Sprite("5min"),
            _objGroup.Sprite("10min"),
        };

        _otherSpeedupBtn = t.FindButton("Icon/SpeedUp/OtherSpeedBtn");
        // The other-speedup button's own Image has its sprite swapped by SetButton to show the
        // free-time icon.
        _otherSpeedupIcon = _otherSpeedupBtn.GetComponent<Image>();
        _btnRoot = t.Find("Icon/SpeedUp");
        _barRoot = t.Find("Loading");
        if (_progressDiviationPos.ContainsKey(buildingPos))
        {
            _barRoot.localPosition = _progressDiviationPos[buildingPos];
        }
        else if (buildingPos > 300)
        {
            _barRoot.localPosition = _progressDiviationPos[3];
        }
        else if (buildingPos > 200)
        {
            _barRoot.localPosition = _progressDiviationPos[2];
        }
        else if (buildingPos > 100)
        {
            _barRoot.localPosition = _progressDiviationPos[1];
        }
        else
        {
            _barRoot.localPosition = _basicDiviationPos;
        }





        _buildingUi = ui;
        InitListener();

    }

    /// <summary>
    /// Records the type, shows only the matching icon, then settles _closeSpeed and refreshes the
    /// buttons. It reads _currentBuildingTeamInfo, so that must already be stored; SetProgressTime
    /// stores it before calling here.
    /// </summary>
    public void SetType(ProgressBarType type)
    {
        _type = type;

        switch (type)
        {
            // Build leaves the free and speed-up buttons alone here; the SetButton call below
            // decides them.
            case ProgressBarType.Build:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(true);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(false);
                break;
            case ProgressBarType.Mat:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(true);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
            case ProgressBarType.Tech:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(true);
                _typeIcon[3].SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
            case ProgressBarType.Soldier:
                _slider.gameObject.SetActive(true);
                _typeIcon[0].SetActive(false);
                _typeIcon[1].SetActive(false);
                _typeIcon[2].SetActive(false);
                _typeIcon[3].SetActive(true);
                _freeBtn.gameObject.SetActive(false);
                _speedupBtn.gameObject.SetActive(false);
                break;
                
            // None changes no widgets here; the later SetButton call hides every button for it.
            default:

                break;
        }

        // Non-Build types always close speed-up; a Build bar closes it once time left drops below
        // _limitTime.
        if( _type != ProgressBarType.Build)
        {
            _closeSpeed = true;
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
        }
        else if (_currentBuildingTeamInfo.GetLeftTime() < _limitTime && !_closeSpeed)
        {
            _closeSpeed = true;
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
        }
        else
        {
            _closeSpeed = false;
        }
        // Passes the stored info's position rather than _buildingPos, so SetButton updates
        // _buildingPos to it.
        SetButton(_currentBuildingTeamInfo.building_pos);

    }

    /// <summary>
    /// 进度条位置
    /// </summary>
    public void SetBuildingBoxPos(Vector3 pos)
    {
        // Moves only the button group to the given world position; the whole bar's position is set
        // separately by SetPosition.
        _buildingBoxPos = pos;
        _btnRoot.position = _buildingBoxPos;
    }

    /// <summary>
    /// Called once from the constructor. All three buttons share OnClickSpeedUp, which chooses free
    /// or paid speed-up from the flags. A harvest of a Tech whose configured type is 5000 refreshes
    /// the buttons for any position, while the three speed-up events refresh only when their
    /// position equals _buildingPos.
    /// </summary>
    private void InitListener()
    {
        _freeBtn.onClick.AddListener(OnClickSpeedUp);
        _otherSpeedupBtn.onClick.AddListener(OnClickSpeedUp);
        _speedupBtn.onClick.AddListener(OnClickSpeedUp);
        EventCenter.Instance.Harvest.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech && Cfg.Tech.GetTechType(data.pid) == 5000)
            {
                SetButton();
            }
        });
        EventCenter.Instance.BuildOtherSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();
        });

        EventCenter.Instance.ProduceOtherSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();

        });

        EventCenter.Instance.BuildTechSpeedUp.AddListener((pos) =>
        {
            if (pos != _buildingPos)
            {
                return;
            }
            SetButton();
        });
    }



    /// <summary>
    /// Stores info as the current job and updates the slider and text, unless one of two guards
    /// drops the update. Example: left time 30 with total 120 shows 30 in the text and sets the
    /// slider to 1 - 30/120 = 0.75; total_time is read into a float so the division is not integer.
    /// </summary>
    public void SetProgressTime(P_BuildingTeamInfo info, ProgressBarType type = ProgressBarType.Build)
    {

        // Guard one: a Build bar whose stored info had other_free of at least 300 ignores an
        // update of a different type whose info has less than 300.
        if (_currentBuildingTeamInfo != null && ( _currentBuildingTeamInfo.other_free >= 300 ) &&
            (info.other_free < 300) && 
            _type == ProgressBarType.Build && type != _type )
        {
            // 工程司还有空闲时间，如果此时有科技升级不影响
            return;
        }



        // Guard two: a bar already showing Mat, Tech or Soldier switches to Build only when the
        // incoming info has other_free of at least 300; null info is dropped here too.
        if (_type != ProgressBarType.None && _type != ProgressBarType.Build && type == ProgressBarType.Build)
        {
            // 科研的免费升级郑州免费加速剩余时间
            if (info == null || info.other_free < 300)
            {
                return;
            }
        }



        _currentBuildingTeamInfo = info;
        // A type change goes through SetType, which also runs SetButton; the same-type branches
        // only adjust _closeSpeed and hide buttons, without calling SetButton.
        if (_type != type)
        {
            SetType(type);
        }
        else if (_type != ProgressBarType.Build)
        {
            _closeSpeed = true;
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
        }

        else if (info.GetLeftTime() < _limitTime && !_closeSpeed)
        {
            _closeSpeed = true;
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
        }
        else
        {
            _closeSpeed = false;
        }
        var ui = _buildingUi;
        // While a job runs, the building's level text, background and resource tip are hidden;
        // SetProgressFinish restores them.
        ui.TextLv.gameObject.SetActive(false);
        ui.Bg.gameObject.SetActive(false);
        if (ui.resTip != null)
        {
            ui.resTip.Hide(true);
        }

        if (!transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(true);
        }
        // _buildingPos follows the latest accepted info, and later button refreshes and clicks
        // look it up.
        _buildingPos = info.building_pos;
        int curTime = info.GetLeftTime();
        float totalTime = info.total_time;
        _leftText.text = GLobal.TimeFormat(curTime, false, true);
        _slider.normalizedValue = 1 - (curTime / totalTime);
    }

    /// <summary>
    /// Wraps a produce item in a team info, copying only position, left time and total time.
    /// other_free is not copied, so the guards above see whatever value a new P_BuildingTeamInfo
    /// starts with.
    /// </summary>
    public void SetProgressTime(P_ProduceItem info,_BuildingUI ui, ProgressBarType type = ProgressBarType.Build)
    {
        SetProgressTime(new P_BuildingTeamInfo()
        {
            building_pos = info.building_pos,
            left_time = info.left_time,
            total_time = info.total_time
        },type);
    }

    /// <summary>
    /// Refreshes for the last known position; this is the form the event handlers call.
    /// </summary>
    public void SetButton()
    {
        SetButton(_buildingPos);
    }

    /// <summary>
    /// 进度条的状态和加速按钮
    /// </summary>
    public void SetButton(int buildingPos)
    {
        _buildingPos = buildingPos;
        // For Build, the team info is looked up by position, and every button hides when it is
        // missing or belongs to another position.
        if (_type == ProgressBarType.Build)
        {
            P_BuildingTeamInfo building = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
            if (building == null || building.building_pos != _buildingPos)
            {
                _speedupBtn.gameObject.SetActive(false);
                _freeBtn.gameObject.SetActive(false);
                _otherSpeedupBtn.gameObject.SetActive(false);
                return;
            }
            else
            {
                // 科技免费加速
                if (_closeSpeed || building.GetLeftTime() < 5)
                {
                    // Closed speed-up or fewer than 5 left hides all three buttons.
                    _speedupBtn.gameObject.SetActive(false);
                    _freeBtn.gameObject.SetActive(false);
                    _otherSpeedupBtn.gameObject.SetActive(false);
                }
                else
                {
                    _speedupBtn.gameObject.SetActive(true);
                    P_Tech freeTech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                    bool hasFreeTech = (freeTech != null);
                    // The free button replaces the normal one only when the building allows
                    // do_free and a current tech of type 5000 exists. Both flags are kept for
                    // OnClickSpeedUp, so a click acts on the state from the latest refresh.
                    _oriFree = building.do_free && hasFreeTech;
                    _freeBtn.gameObject.SetActive(_oriFree);
                    _speedupBtn.gameObject.SetActive(_oriFree == false);

                    _otherFree = building.other_free >= 300;
                    if (_otherFree)
                    {
                        // Example: other_free 300 selects _timeIcons[0] and 600 selects
                        // _timeIcons[1].
                        _otherSpeedupIcon.sprite = _timeIcons[building.other_free / 300 - 1];
                        _otherSpeedupBtn.gameObject.SetActive(true);
                    }
                    else
                    {
                        _otherSpeedupBtn.gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (_type != ProgressBarType.None)
        {
            // Mat, Tech and Soldier bars only manage the other-speedup button, using the produce
            // team's other-speedup item for this position. The free and normal buttons keep the
            // hidden state SetType gave them.
            P_ProduceItem produceItem = Uinfo.Instance.Produce.GetProduceTeam(buildingPos).GetOtherSpeedUpTeam();
            _otherFree = (produceItem != null);
            if (_otherFree)
            {
                _otherSpeedupBtn.gameObject.SetActive(true);
                _otherSpeedupIcon.sprite = _timeIcons[produceItem.other_free / 300 - 1];
            }
            else
            {
                _otherSpeedupBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            // None hides all three buttons.
            _speedupBtn.gameObject.SetActive(false);
            _freeBtn.gameObject.SetActive(false);
            _otherSpeedupBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Centers the whole bar on the building's BoxCollider in world space by converting the
    /// collider's local center through its transform; a building without a BoxCollider throws.
    /// </summary>
    public void SetPosition(Transform buildingTrans)
    {
        BoxCollider box = buildingTrans.GetComponent<BoxCollider>();
        if (box == null)
        {
            throw new Exception("buildingItem should have a BoxCollider name = " + buildingTrans.gameObject.name);
        }
        transform.position = box.transform.TransformPoint(box.center);
    }


    /// <summary>
    /// Hides the bar and clears the job state; with _type back at None, the next SetProgressTime
    /// always runs SetType. It also restores the ui parts that SetProgressTime hid.
    /// </summary>
    public void SetProgressFinish(_BuildingUI ui)
    {
        transform.gameObject.SetActive(false);
        _currentBuildingTeamInfo = null;
        _closeSpeed = false;
        _type = ProgressBarType.None;

        ui.TextLv.gameObject.SetActive(true);
        ui.Bg.gameObject.SetActive(true);
        if (ui.resTip != null)
        {
            ui.resTip.Resume();
        }
    }

    /// <summary>
    /// With either free flag set, the click requests a free speed-up directly; otherwise it opens
    /// the speed-up selection dialog for _buildingPos.
    /// </summary>
    void OnClickSpeedUp()
    {
        if (_oriFree || _otherFree)
        {
            RequestFreeSpeedUp();
        }
        else
        {
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(_buildingPos);
        }
    }

    /// <summary>
    /// 免费加速的请求
    /// </summary>
    void RequestFreeSpeedUp()
    {

        // Build rereads the team info rather than using the cached flags, and prefers the
        // tech-based free speed-up over the other_free one.
        if (_type == ProgressBarType.Build)
        {
            P_BuildingTeamInfo btinfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
            if (btinfo == null)
            {
                return;
            }
            if (btinfo.do_free && Uinfo.Instance.Tech.GetCurrentTech(5000) != null)
            {
                Uinfo.Instance.Building.BuildSpeedUpTechFree(btinfo, () =>
                {
                    P_Tech freeTech = Uinfo.Instance.Tech.GetCurrentTech(5000);
                    // tvalue is treated as seconds and shown in the largest fitting unit: 45 shows
                    // seconds, 600 shows 10 minutes, 7200 shows 2 hours, and 5400 shows 1 hour 30
                    // minutes.
                    int seconds = Cfg.Tech.GetTechData(freeTech.tid).tvalue;
                    if (seconds >= 60 && seconds < 3600)
                    {
                        MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), seconds / 60);
                    }
                    else if (seconds >= 3600)
                    {
                        if ((seconds % 3600) / 60 == 0)
                        {
                            MessageManager.Show(Lang.Get("免费加速{0}小时完毕"), seconds / 3600);
                        }
                        else
                        {
                            MessageManager.Show(Lang.Get("免费加速{0}小时{1}分钟完毕"), seconds / 3600, (seconds % 3600) / 60);
                        }
                    }
                    else
                    {
                        MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), seconds);
                    }
                });
            }
            else if (btinfo.other_free >= 300)
            {
                Uinfo.Instance.Building.BuildSpeedUpOtherFree(btinfo, () =>
                {
                    // The message shows the other_free value read before the request, in minutes
                    // (300 shows 5); the cached info is then refreshed from Uinfo.
                    MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), btinfo.other_free / 60);
                    _currentBuildingTeamInfo = Uinfo.Instance.BuildingTeam.GetInfo(_buildingPos);
                });
            }
        }
        else if (_type == ProgressBarType.Tech || _type == ProgressBarType.Soldier)
        {
            var produceItem = Uinfo.Instance.Produce.GetProduceTeam(_buildingPos).GetOtherSpeedUpTeam();
            if (produceItem == null)
            {
                return;
            }
            if (produceItem.other_free >= 300)
            {

                Uinfo.Instance.Produce.ProduceSpeedUpFree(_buildingPos, (time) =>
                {
                    // produceItem was fetched before the request, so the message shows the minutes
                    // it held at click time.
                    MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), produceItem.other_free / 60);
                });
            }
        }

    }
}
