/*
 * Displays the production countdown of an NPC-owned planet and opens the harvest dialog from its
 * buttons. InitUI must run first: it caches the widgets, wires all four harvest buttons and
 * registers the per-frame Update. SetInfo hides the panel for unowned or non-NPC planets;
 * otherwise it requests the planet's production details and turns on the countdown when the reply
 * arrives. The event tag is toggled right away, without waiting for that reply. UpdateTime
 * switches between the running timer with its slider and the finished state, and HideAll stops the
 * updates.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NPC planet 收获 倒计时
/// </summary>
public class _NpcPlanetPrdc : IUpdate
{
    ObjectGroup UI;

    Button[] _btnNpcHarvest;
    Button[] _btnNpcHarvest_buttom;
    Text _txtPrdcTime;
    Text _txtPrdcEnd;
    Slider _sliderTime;
    Transform _tagBuff;
    Text _textBuff;   //buff 描述文字

    P_WorldUnitInfo _planet;
    P_NpcPlanetParams _planetDetail;



    /// <summary>
    /// Ready and start timestamps from the latest reply; their difference is the full production
    /// length the slider uses.
    /// </summary>
    long _prdcTs;
    long _startTs;


    /// <summary>
    /// Gate for UpdateTime: set only when a detail reply arrives and cleared by HideAll, so frames
    /// outside that window do nothing.
    /// </summary>
    private bool _enableUpdate;

    public GameObject gameObject { get { return UI.gameObject; } }

    public void Update()
    {
        UpdateTime();
    }

    public void InitUI(ObjectGroup a)
    {
        UI = a;
        _btnNpcHarvest = new Button[2];
        _btnNpcHarvest_buttom = new Button[2];
        _btnNpcHarvest[0] = UI.Get<Button>("Button_NpcHarvest0");
        _btnNpcHarvest[1] = UI.Get<Button>("Button_NpcHarvest");
        _btnNpcHarvest_buttom[0] = UI.Get<Button>("_btnNpcHarvest_buttom0");
        _btnNpcHarvest_buttom[1] = UI.Get<Button>("_btnNpcHarvest_buttom");

        _txtPrdcTime = UI.Get<Text>("Text_PrdcTime");
        _txtPrdcEnd = UI.Get<Text>("Text_PrdcEnd");
        _sliderTime = UI.Get<Slider>("Slider");

        _tagBuff = UI.Get<Transform>("_TagBuff");
        _textBuff = UI.Get<Text>("_TextBuff");

        Awake();
    }

    void Awake()
    {
        _textBuff.text = Lang.Get("翻倍活动");

        JDBehaviourManager.RegisterUpdateBehaviour(this);

        // add button function
        foreach (var a in _btnNpcHarvest)
        {
            // The lambdas read _planet and _planetDetail when clicked, so the dialog opens with
            // the latest values from SetInfo and its reply.
            a.onClick.AddListener(() => {
                DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(_planet, _planetDetail);
            });
        }
        foreach (var a in _btnNpcHarvest_buttom)
        {
            a.onClick.AddListener(() => {
                DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(_planet, _planetDetail);
            });
        }

    }

    void UpdateTime()
    {
        if (_enableUpdate == false)
            return;

        // Time left until ready. Zero still counts as running, and any negative value switches to
        // the finished layout.
        int resTime = (int)(_prdcTs - TimeManager.ServerTimestamp);
        if (resTime >= 0)
        {
            _txtPrdcEnd.gameObject.SetActive(false);
            _txtPrdcTime.gameObject.SetActive(true);
            _txtPrdcTime.text = string.Format("{0} {1}", Lang.Get("生产中"), WorldUtils.CountTime_HMS(resTime));

            // With 1800 or less remaining, the first harvest button appears while production is
            // still running; the second appears only after completion.
            if (resTime <= 1800)
            {
                _btnNpcHarvest[0].gameObject.SetActive(true);
            }
            else
            {
                _btnNpcHarvest[0].gameObject.SetActive(false);
            }
            _btnNpcHarvest[1].gameObject.SetActive(false);
            // The denominator is at least 1, so equal timestamps cannot divide by zero. For
            // example, 1800 left of 3600 gives 100 - 100 * 0.5 = 50.
            _sliderTime.value = 100 - 100 * (resTime / Mathf.Max(1, _prdcTs - _startTs));
        }
        else
        {
            _txtPrdcEnd.gameObject.SetActive(true);
            _txtPrdcTime.gameObject.SetActive(false);
            _btnNpcHarvest[0].gameObject.SetActive(false);
            _btnNpcHarvest[1].gameObject.SetActive(true);
            _sliderTime.value = 100;
        }
    }

    /// <summary>
    /// hide all ui, and hide the object
    /// </summary>
    public void HideAll()
    {
        gameObject.SetActive(false);
        _enableUpdate = false;
    }

    /// <summary>
    /// refresh all ui
    /// </summary>
    void RefreshUI()
    {
        UpdateTime();
    }


    public void SetInfo(P_WorldUnitInfo _planetInfo)
    {
        _planet = _planetInfo;
        // A zero owner id or a land type other than NPC hides everything and skips the request.
        if(_planet.cqr_uid == 0 || PlanetTypeID.GetPlanetType(_planet.land_type) != PlanetType.NPC)
        {
            HideAll();
            return;
        }

        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(_planet.planet_id), (P_NpcPlanetParams data) =>
        {
            // The panel becomes visible only once the detail reply arrives.
            gameObject.SetActive(true);
            _enableUpdate = true;
            _planetDetail = data;
            _prdcTs = _planetDetail.ready_ts;
            _startTs = _planetDetail.start_ts;

            RefreshUI();
        });

        if (ActivityManager.Instance.IsActDuration(Act.PlanetGen))
        {
            _tagBuff.gameObject.SetActive(true);
        }
        else
        {
            _tagBuff.gameObject.SetActive(false);
        }
    }



}
