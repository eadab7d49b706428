/*
 * Manages the overlay UI above one world planet: a name panel, a panel shown when the planet is
 * clicked, and buttons and widgets that depend on the planet type. InitUI must run first, because
 * it stores the root ObjectGroup and creates the name panel that most other methods use without a
 * null check. SetPlanetInfo stores the server record and calls RefreshUIs. RefreshUIs hides
 * everything, then takes the widgets for the current type from the world object pool, wires their
 * listeners the first time, and sets which ones are visible. Click listeners read _planetInfo when
 * they fire, so they always act on the latest record.
 */
using UnityEngine;
using System;
using LitJson;
using UnityEngine.UI;

public class Main_PP
{
    /// <summary>
    /// Root of this planet's overlay; GetPlanetUIObj places pooled widgets under its transform.
    /// </summary>
    ObjectGroup UI;
	_WorldUnit worldUnit;
	_FarmResLoading _farmResLoading;
	_NpcPlanetPrdc _myNpcPlanetPrdc;
	/// <summary>
	/// These widget fields stay null until a branch of RefreshUIs first needs them, which is why
	/// HideTypeWidgets checks each one for null.
	/// </summary>
	Button _btnJoinBattleMini;
	Button _btnJoinBattleLarge;
	Button _acceptCall;
	Button _btnRes;
	Button _btnRes_InHarvest;
	_TextCountTime _callTimeCount;
	NameMe_pp _nameMe;
	OnClickEmpty _clickEmpty;
	P_WorldUnitInfo _planetInfo;
	
	/// <summary>
	/// Call this before the other methods: HidePanel, QuitClick and RefreshUIs all call _nameMe
	/// without a null check.
	/// </summary>
	public void InitUI(ObjectGroup obj,_WorldUnit unit)
	{
		UI = obj;
		worldUnit = unit;
		
		_nameMe = new NameMe_pp();
		_nameMe.InitUI(UI.Get<ObjectGroup>("MyName"));
		
		
	}
	
	public void HideNamePanel()
	{
		_nameMe.HideUI_fade();
	}

	public void ShowNamePanel()
	{
		_nameMe.ShowUI_fade();
	}

    /// <summary>
    /// Runs on the first OnClick only. The listener reads _planetInfo at click time: a land_type
    /// above 0 switches to the City scene, and 0 or below warps to the planet through BaseWarp.
    /// </summary>
    private void LoadEmptyArea()
    {
        _clickEmpty = new OnClickEmpty();
        _clickEmpty.InitUI(GetPlanetUIObj("EmptyArea").GetComponent<ObjectGroup>());
        _clickEmpty.InitButtonClick(() =>
        {
            Game.Instance.AudioManager.PlaySound(AudioType.UI, 5);
            if (_planetInfo.land_type > 0)
            {
                _GameSceneManager.Instance.SwitchScene("City");
            }
            else
            {
                WorldUtils.Inst.BaseWarp(_planetInfo.planet_id);
            }

        });
    }

    /// <summary>
    /// Call this before OnClick, since the empty-area panel and its listener read _planetInfo.
    /// </summary>
    public void SetPlanetInfo(P_WorldUnitInfo info)
    {
        _planetInfo = info;
        RefreshUIs();
    }

    /// <summary>
    /// Does the same as HidePanel and also hides the summon countdown text, if it has been loaded.
    /// </summary>
    public void HideAll()
    {
        HidePanel();
        if (_callTimeCount != null)
        {
            _callTimeCount.gameObject.SetActive(false);
        }
    }

    public void HidePanel()
    {
        if (_clickEmpty != null)
        {
            _clickEmpty.HideUI();
        }
        _nameMe.HideUI();

    }

    /// <summary>
    /// Undoes OnClick: the click panel is hidden and the name panel is shown again.
    /// </summary>
    public void QuitClick()
    {
        if (_clickEmpty != null)
        {
            _clickEmpty.HideUI();
        }
        _nameMe.ShowUI();
    }

    /// <summary>
    /// ShowInfo runs before ShowUI, so the panel opens with the current planet's data.
    /// </summary>
    public void OnClick()
    {
        if (_clickEmpty == null)
        {
            LoadEmptyArea();
        }
        _clickEmpty.ShowInfo(_planetInfo);
        _clickEmpty.ShowUI();
        _nameMe.HideUI();
    }

    /// <summary>
    /// Example: atks "3,7" with ustate 7 returns true, and with ustate 5 returns false. Every entry
    /// must parse as an integer.
    /// </summary>
    private bool CheckAtkState(string atks, int ustate)
    {
        foreach (string state in atks.Split(','))
        {
            if (int.Parse(state) == ustate)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The null guards mean repeated RefreshUIs calls reuse the same widgets and add each listener
    /// only once.
    /// </summary>
    private void LoadNpcUI()
    {
        if (_myNpcPlanetPrdc == null)
        {
            _myNpcPlanetPrdc = new _NpcPlanetPrdc();
            _myNpcPlanetPrdc.InitUI(GetPlanetUIObj("NpcPlanetPrdc").GetComponent<ObjectGroup>());
        }

        if (_btnJoinBattleLarge == null)
        {
            _btnJoinBattleLarge = GetPlanetUIObj("Button_UnderAttack").GetComponent<Button>();
            _btnJoinBattleLarge.onClick.AddListener(() =>
            {
                // The dialog opens only when the planet belongs to the player's state or that
                // state is in atk_state. Because of the short-circuit, atk_state is not parsed
                // when the first test holds.
                if (_planetInfo.state == Uinfo.Instance.Player.Info.ustate || CheckAtkState(_planetInfo.atk_state, Uinfo.Instance.Player.Info.ustate))
                {
                    JDDebug.Dump(_planetInfo);
                    DialogManager.Show<_D_JoinBattle>().OnShow(_planetInfo);
                }
            });
        }
    }

    private void LoadPlayerUI()
    {
        if (_acceptCall == null)
        {
            _acceptCall = GetPlanetUIObj("Button_CallAllies").GetComponent<Button>();
            _acceptCall.onClick.AddListener(() =>
            {
                // When the planet was conquered by another user, the call-allies dialog opens;
                // when the player is the conqueror, a sound plays and _D_Top_Star opens instead.
                if (_planetInfo.cqr_uid != User.Uid)
                {
                    DialogManager.Show<_D_CallAllies>().OnShow(_planetInfo);
                }
                else
                {
                    Game.Instance.AudioManager.PlaySound(AudioType.Dialog, 71);
                    DialogManager.Show<_D_Top_Star>().OnShow(_planetInfo);
                }
            });
        }

        if (_btnJoinBattleMini == null)
        {
            _btnJoinBattleMini = GetPlanetUIObj("Button_UnderAttack0").GetComponent<Button>();
            _btnJoinBattleMini.onClick.AddListener(() =>
            {
                JDDebug.Dump(_planetInfo);
                if (_planetInfo.state == Uinfo.Instance.Player.Info.ustate || CheckAtkState(_planetInfo.atk_state, Uinfo.Instance.Player.Info.ustate))
                {
                    DialogManager.Show<_D_JoinBattle>().OnShow(_planetInfo);
                }
            });
        }
	}
	
	private GameObject GetPlanetUIObj(string name)
	{
		return WorldObjPool.Inst.GetPlanetUIObj(name,UI.transform);
	}

	/// <summary>
	/// The button is turned off first, so a null or empty atk_state leaves it hidden.
	/// </summary>
	private void CheckAttack (Button btn)
	{
		btn.gameObject.SetActive(false);
		if(!string.IsNullOrEmpty(_planetInfo.atk_state))
		{
			btn.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Reads _acceptCall without a null check, so it must run after LoadPlayerUI. The countdown
	/// shows while sms_ets is still ahead of server time.
	/// </summary>
	private void CheckGroupWarp()
	{
		if(_planetInfo.sms_ets > TimeManager.ServerTimestamp)
		{
			if(_callTimeCount == null)
			{
				_callTimeCount = GetPlanetUIObj("TextCallTimeCount").GetComponent<_TextCountTime>();
			}
			_callTimeCount.gameObject.SetActive(true);
			_callTimeCount.Set(_planetInfo.sms_ets,Lang.Get("召唤") + " {0}",Lang.Get("召唤结束"),()=>{});
		}
		// The accept button needs all three conditions: at least one summon, a summon that has not
		// ended, and a planet of the player's own state.
		if(_planetInfo.sms_count > 0 && _planetInfo.sms_ets > TimeManager.ServerTimestamp && _planetInfo.state == Uinfo.Instance.Player.Info.ustate)
        {
            _acceptCall.gameObject.SetActive(true);
        }else
        {
            _acceptCall.gameObject.SetActive(false);
        }
        
    }
    /// <summary>
    /// Only a land_type strictly between 300 and 400 qualifies; 350 passes, while 300 and 400 do
    /// not. Both buttons open the same dialog. Only one is shown: Button_Res when the player is the
    /// conqueror, the harvest button for another conqueror, and neither when cqr_uid is 0.
    /// </summary>
    private void CheckResInfo()
    {
        if (_planetInfo.land_type > 300 && _planetInfo.land_type < 400)
        {
            if (_btnRes == null)
            {
                GameObject resButtons = GetPlanetUIObj("ResButtons");
                _btnRes = resButtons.transform.Find<Button>("Button_Res", true);
                _btnRes_InHarvest = resButtons.transform.Find<Button>("Button_ResInHarvest", true);
                _btnRes.onClick.AddListener(() =>
                {
                    Game.Instance.AudioManager.PlaySound(AudioType.Dialog, 71);
                    DialogManager.Show<_D_Top_AtkMine>().OnShow(_planetInfo);
                });
                _btnRes_InHarvest.onClick.AddListener(() =>
                {
                    Game.Instance.AudioManager.PlaySound(AudioType.Dialog, 71);
                    DialogManager.Show<_D_Top_AtkMine>().OnShow(_planetInfo);
                });

            }
            _btnRes_InHarvest.gameObject.SetActive(false);
            _btnRes.gameObject.SetActive(false);
            if (_planetInfo.cqr_uid > 0)
            {
                if (_planetInfo.cqr_uid == User.Uid)
                {
                    _btnRes.gameObject.SetActive(true);
                }
                else
                {
                    _btnRes_InHarvest.gameObject.SetActive(true);
                }
            }
        }
    }

    private void SetFarmRes()
    {
        if (PlanetTypeID.GetPlanetType(_planetInfo.land_type) == PlanetType.FarmRes)
        {
            if (_farmResLoading == null)
            {
                _farmResLoading = new _FarmResLoading();
                _farmResLoading.Init(GetPlanetUIObj("FarmResLoading").GetComponent<ObjectGroup>());
            }
            // When Show returns true, the name panel is hidden.
            if (_farmResLoading.Show(_planetInfo, worldUnit))
            {
                _nameMe.HideUI();
            }
        }
    }

    /// <summary>
    /// Hides every type-specific widget that has been loaded, so a type change starts from a blank
    /// state.
    /// </summary>
    private void HideTypeWidgets()
    {
        if (_btnJoinBattleMini != null) _btnJoinBattleMini.gameObject.SetActive(false);
        if (_btnJoinBattleLarge != null) _btnJoinBattleLarge.gameObject.SetActive(false);
        if (_acceptCall != null) _acceptCall.gameObject.SetActive(false);
        if (_btnRes != null) _btnRes.gameObject.SetActive(false);
        if (_btnRes_InHarvest != null) _btnRes_InHarvest.gameObject.SetActive(false);
        if (_myNpcPlanetPrdc != null) _myNpcPlanetPrdc.HideAll();
        if (_farmResLoading != null) _farmResLoading.Hide();
    }

    /// <summary>
    /// HideAll and HideTypeWidgets first so widgets left over from the previous planet type never linger.
    /// </summary>
    void RefreshUIs()
    {
        HideAll();
        HideTypeWidgets();
        switch (PlanetTypeID.GetPlanetType(_planetInfo.land_type))
        {
            // Returns before ShowInfo and QuitClick, so the name panel stays hidden by the HideAll
            // call above.
            case PlanetType.GREAT_WALL:
                return;
            case PlanetType.NPC:
                LoadNpcUI();
                _myNpcPlanetPrdc.SetInfo(_planetInfo);
                CheckAttack(_btnJoinBattleLarge);
                break;
            case PlanetType.Player:
                LoadPlayerUI();
                CheckAttack(_btnJoinBattleMini);
                CheckGroupWarp();
                // When both buttons are visible they sit side by side at x = 6 and x = -6;
                // otherwise both are centred at x = 0, all at y = 8.
                if (_btnJoinBattleMini.gameObject.activeSelf && _acceptCall.gameObject.activeSelf)
                {
                    _btnJoinBattleMini.transform.localPosition = new Vector3(6f, 8f, 0);
                    _acceptCall.transform.localPosition = new Vector3(-6f, 8f, 0);
                }
                else
                {
                    _btnJoinBattleMini.transform.localPosition = new Vector3(0f, 8f, 0);
                    _acceptCall.transform.localPosition = new Vector3(0f, 8f, 0);
                }

                break;
            case PlanetType.Res:
                CheckResInfo();
                break;
            case PlanetType.FarmRes:
                SetFarmRes();
                break;
            // Pirate and Rebel planets show nothing beyond the name panel set below.
            case PlanetType.Pirate:
                break;
            case PlanetType.Rebel:
                break;
        }
        // The name panel gets the new info, then QuitClick closes any open click panel and shows
        // the name.
        _nameMe.ShowInfo(_planetInfo);
        QuitClick();
    }
}
