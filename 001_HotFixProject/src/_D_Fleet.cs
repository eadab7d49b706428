/*
 * Runs a full-screen fleet dialog with up to three team tabs, each a _FleetTab1 paired by index
 * with a button, label and a busy/idle marker pair. The number of unlocked attack slots from the
 * shipyard decides which tabs show and which tab indexes SwitchTab accepts. Busy markers come from
 * the player's current fleet actions, and several event-center listeners keep tabs, slots and
 * markers current. Heal requests are queued by CallHealFleet and sent in batches from Update. An
 * auto-repair panel appears only after a tech check passes and WorldTrigger's refresh callback
 * returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_Fleet : DialogWithTabs , IUpdate
{
	private Button[]                  _tabBtns;
	private _FleetTab1[]              _tabs;
	private Text[]                    _text;

	/// <summary>
	/// Index i of these arrays is team i+1; SetFleetState leaves at most one of each pair active.
	/// </summary>
	public GameObject[]               _busy;
	public GameObject[]               _idle;

	/// <summary>
	/// Update swaps this list for a fresh one before sending, so ids queued while a heal request is
	/// in flight go into the next batch.
	/// </summary>
	private List<int>                 healteamIds                = new List<int>();

	private GameObject                _root_AutoRepair;
	private Button                    _btn_EnableAutoRepair;
	private Button                    _btn_DisableAutoRepair;


	/// <summary>
	/// 界面
	/// </summary>
	/// <returns></returns>
	public override bool IsFullScreen()
	{
		return true;
	}

	protected override void InitRef()
	{
		// All five arrays are parallel and hold three entries, which the fixed loops in OnCreate
		// and OnShow rely on.
		_tabs = new[]
		{
			transform.Find("Tab_1").gameObject.AddBehaviour<_FleetTab1>(),
			transform.Find("Tab_2").gameObject.AddBehaviour<_FleetTab1>(),
			transform.Find("Tab_3").gameObject.AddBehaviour<_FleetTab1>(),
		};

		_tabBtns = new[]
		{
			UI.Button("Btn_Tab1"),
			UI.Button("Btn_Tab2"),
			UI.Button("Btn_Tab3"),
		};

		_text = new[]
		{
			UI.Text("Text_Tab1"),
			UI.Text("Text_Tab2"),
			UI.Text("Text_Tab3")
		};

		_busy = new[]
		{
			UI["GO_Busy1"],UI["GO_Busy2"],UI["GO_Busy3"]
		};

		_idle = new[]
		{
			UI["GO_Idle1"], UI["GO_Idle2"], UI["GO_Idle3"]
		};

		_root_AutoRepair = transform.Find("AutoRepair").gameObject;
		_btn_EnableAutoRepair = transform.Find<Button>("AutoRepair/Btn_enable");
		_btn_DisableAutoRepair = transform.Find<Button>("AutoRepair/Btn_disenable");
	}

	protected override void OnCreate()
	{
		base.OnCreate();

		for (int i = 0; i < 3; i++)
		{
			RegisterTab(_tabs[i], _tabBtns[i]);
		}

		for (int i = 0; i < 3; i++)
		{
			// Tabs get 1-based team ids, matching e.Key in SetFleetState and tid in Update.
			_tabs[i].Init(i + 1);
		}

		RefreshTeamNum();

		helpType = HelpType.Navigate;

		EventCenter.Instance.ChangeFleetAtk.AddListener(Refresh);
		EventCenter.Instance.TechUpdate.AddListener(RefreshTeamNum);
		EventCenter.Instance.FleetBackBase.AddListener(SetFleetState);


		// Stays hidden until the callback in CheckAutoRepairActive shows it.
		_root_AutoRepair.SetActive(false);
		_btn_DisableAutoRepair.SetListener(() =>
		{
			SetAutoRepair(false);
		});

		_btn_EnableAutoRepair.SetListener(() =>
		{
			SetAutoRepair(true);
		});
	}

	protected override void OnClose()
	{
		
	}

	public void Refresh()
	{
		for (int i = 0; i < _tabs.Length; i++)
		{
			_tabs[i].OnnShowHard();
		}
		CheckAutoRepairActive();
	}

	/// <summary>
	/// With MaxAtkShipSlots = 2, buttons 1 and 2 show with labels numbered 1 and 2, and button 3 is
	/// hidden.
	/// </summary>
	private void RefreshTeamNum()
	{
		int maxcount = Uinfo.Instance.ShipYard.MaxAtkShipSlots;
		for (int i = 0; i < _tabs.Length; i++)
		{
			if (i < maxcount)
			{
				_tabBtns[i].gameObject.SetActive(true);
				_text[i].text = Lang.Get("舰队") + " " + (i+1);
			}
			else
			{
				_tabBtns[i].gameObject.SetActive(false);
			}
		}
	}

	public Dialog OnShow(int tabIndex = -1)
	{
		SetFleetState();
		RefreshTeamNum();

		for (int i = 0; i < 3; i++)
		{
			_tabs[i].OnShow();
		}

		// -1 means no tab was requested, so the first tab opens.
		if (tabIndex == -1)
		{
			SwitchTab(0);
		}
		else
		{
			SwitchTab(tabIndex);
		}


		CheckAutoRepairActive();

		return this;
	}

	public override void SwitchTab(int tabIndex)
	{
		// A locked tab falls back to tab 0; with 2 slots, tabIndex 2 opens tab 0.
		int counts = Uinfo.Instance.ShipYard.MaxAtkShipSlots;
		if (tabIndex >= counts)
		{
			base.SwitchTab(0);
		}
		else
		{
			base.SwitchTab(tabIndex);
		}
	}

	private void SetFleetState()
	{
		int counts = Uinfo.Instance.ShipYard.MaxAtkShipSlots;
		// The loop below indexes _idle, which has three entries, by slot count.
		Debug.Assert(counts <= 3, "fleet team maxcount should <=3，now=" + counts);
		var actions = WorldFleetInfo.Inst.GetPlayerFleetActionS();

		// Clears every marker, marks each unlocked slot idle, then flips slots with an action to
		// busy; keys outside 1..3 are ignored.
		for (int i = 0; i < _busy.Length; i++)
		{
			_busy[i].SetActive(false);
			_idle[i].SetActive(false);
		}

		for (int i = 0; i < counts; i++)
		{
			_idle[i].SetActive(true);
		}

		if (actions != null)
		{
			foreach (var e in actions)
			{
				if (e.Key <= 3 && e.Key >= 1)
				{
					_busy[e.Key - 1].SetActive(true);
					_idle[e.Key - 1].SetActive(false);
				}
			}
		}
	}

	public void CallHealFleet(int teamId)
	{
		healteamIds.Add(teamId);
	}

	private void CheckAutoRepairActive()
	{
		// Hidden first so it stays hidden when the tech check fails or while the asynchronous
		// refresh is pending.
		_root_AutoRepair.SetActive(false);

		if (Uinfo.Instance.Tech.HasFinished(15001))
		{
			WorldTrigger.Inst.RefreshAutoShipSoldier(() =>
			{
				_root_AutoRepair.SetActive(true);

				bool able = WorldTrigger.Inst.AutoShipSoldier();
				if (able == false)
				{
					// The disable button shows only while auto-repair is currently on.
					_btn_DisableAutoRepair.gameObject.SetActive(false);
				}
				else
				{
					_btn_DisableAutoRepair.gameObject.SetActive(true);
				}
			});
		}
	}

	private void SetAutoRepair(bool able)
	{
		int IsAble = 0;
		if (able == true) IsAble = 1;

		// Sends 1 to turn the feature on and 0 to turn it off. On reply, 0 hides the disable
		// button; any other value re-runs OnShow on the dialog instance, which re-checks the
		// panel.
		Rpc.Send<P_None>("openAutoGiveSoldier", Json.ToJsonString(IsAble), (data) =>
		{
			switch (IsAble)
			{
				case 0:
					_btn_DisableAutoRepair.gameObject.SetActive(false);
					WorldTrigger.Inst.SetAutoShipSoldier(false);
					break;
				default:
					DialogManager.GetInstanceOfDialog<_D_Fleet>().OnShow();
					_btn_DisableAutoRepair.gameObject.SetActive(true);
					WorldTrigger.Inst.SetAutoShipSoldier(true);
					break;
			}
		}, true, false, 0);
	}

	public void Update()
	{
		if (healteamIds.Count > 0)
		{
			var teamids = healteamIds;
			healteamIds = new List<int>();
			WorldNetwork.Inst.HealFleetOneByOne(teamids, () =>
			{
				foreach (var tid in teamids)
				{
					// Team id tid maps to tab index tid - 1.
					var tab = _tabs[tid - 1];
					tab.Refresh();
				}
			}, null, false);
		}
	}
}
