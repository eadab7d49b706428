/*
 * Serves as the base page for NPC planets, showing the defense value, production countdown and
 * harvest button. SetFunction asks the server for castle info. The reply replaces _planetParams,
 * calls the virtual RefreshUI and shows the detail view. Update forwards to the virtual
 * UpdatePerFrame, which runs ShowLeftTime on every call, so subclasses extend per-frame work by
 * overriding it. Until the first reply arrives, these calls read a default-constructed
 * _planetParams.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_npc_mod : _PlanetPage , IUpdate
{
    public P_NpcPlanetParams _planetParams = new P_NpcPlanetParams();
    public long _ts_prdc_complete;
    Text _text_PrdcReadyTs;
    public Button _btnHarvest;

    Text _text_Def;
    GameObject _leftTimeDesc;
    GameObject _prdcFinished;
    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _text_PrdcReadyTs = UI.Get<Text>("_text_PrdcReadyTs");
        _text_Def = UI.Get<Text>("_text_Def");
        _btnHarvest = UI.Get<Button>("_btnHarvest");
        _leftTimeDesc = UI.Get<Transform>("_leftTimeDesc").gameObject;
        _prdcFinished = UI.Get<Transform>("_prdcFinished").gameObject;
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnHarvest.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_Planet_Harvest>().OnShow(GetPlanetInfo(), _planetParams);
            Close();
        });
    }

    public virtual void RefreshUI()
    {
        _ts_prdc_complete = _planetParams.ready_ts;
        JDDebug.Dump(_planetParams, "");
        // When defense is below its maximum the current value is highlighted, so 30/100 is
        // coloured and 100/100 is plain.
        if (_planetParams.nowleft < _planetParams.allleft)
        {
            _text_Def.text = string.Format("{0} <Color=#ff6600ff>{1}</Color>/{2}",Lang.Get("天体防御值"), _planetParams.nowleft, _planetParams.allleft);
        }
        else
        {
            _text_Def.text = string.Format("{0} {1}/{2}",Lang.Get("天体防御值"), _planetParams.nowleft, _planetParams.allleft);
        }

        _prdcFinished.SetActive(false);
        // A positive conqueror uid shows the production countdown; otherwise the _leftTimeDesc
        // block shows.
        if (_planetParams.cqr_uid > 0)
        {
            _text_PrdcReadyTs.gameObject.SetActive(true);
            _leftTimeDesc.SetActive(false);
        }
        else
        {
            _text_PrdcReadyTs.gameObject.SetActive(false);
            _leftTimeDesc.SetActive(true);

        }
    }

    public void UpdatePlanetInfo()
    {
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(GetPlanetInfo().planet_id), data =>
        {
            _planetParams = data;
            RefreshUI();

            ShowDetail(true);
        });

    }

    public override void SetFunction()
    {
        UpdatePlanetInfo();
    }

    public void ShowLeftTime()
    {
        // Once ready_ts has passed, the countdown hides and the finished marker appears only for a
        // planet with a conqueror.
        if (_planetParams.ready_ts > TimeManager.ServerTimestamp)
        {
            _text_PrdcReadyTs.text = string.Format("{0} {1}",Lang.Get("天体生产中"), (WorldUtils.getLastTime_HMS(_planetParams.ready_ts)).ToString());
        }
        else
        {
            _text_PrdcReadyTs.text = Lang.Get("完成");
            _text_PrdcReadyTs.gameObject.SetActive(false);
            if (_planetParams.cqr_uid > 0)
            {
                _prdcFinished.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Subclasses override this and call base to keep the countdown running.
    /// </summary>
    public virtual void UpdatePerFrame() 
    {
        ShowLeftTime();
    }

    public void Update()
    {
        UpdatePerFrame();
    }
}
