/*
 * Shows up to three animated bars for the local user's fleet actions. Awake, called from InitUI,
 * clones the "Fleet0" template three times under this transform and registers for per-frame
 * Update. Update polls WorldFleetInfo's update version, and when it grows it reloads the fleet
 * list. Refresh then matches the user's actions to shown bars, shuts bars left on an older
 * version, and gives the remaining actions free bars or queues them in _actionWaiting.
 * _activedFleetMods keeps shown bars in slot order, and ShutDownMod restacks the rest once a bar
 * has left. Logout stops polling and clears the list.
 */
using System.Collections.Generic;

public class _QuickButtonFleetAction : IUpdate
{
	/// <summary>
	/// Starts at -1 so that the first Update seeing any nonnegative version triggers a refresh.
	/// </summary>
	private int _ver = -1;

	private List<P_FleetAction_common> _actionList = new List<P_FleetAction_common>();

	private List<P_FleetAction_common> _actionWaiting = new List<P_FleetAction_common>();

	private List<P_FleetAction_common> _myActions = new List<P_FleetAction_common>();

	private ObjectGroup UI;

	public List<_QuickFleetActionMod> _fleetMods = new List<_QuickFleetActionMod>();

	public List<_QuickFleetActionMod> _activedFleetMods = new List<_QuickFleetActionMod>();

	private UnityEngine.GameObject _fleetMod0;

	private bool _active;

	public UnityEngine.GameObject gameObject => UI.gameObject;

	public UnityEngine.Transform transform => UI.transform;

	public void InitUI(ObjectGroup a)
	{
		UI = a;
		_fleetMod0 = UI.Get<UnityEngine.Transform>("Fleet0").gameObject;
		Awake();
	}

	private void Awake()
	{
		_active = true;
		EventCenter.Instance.Logout.AddListener(delegate
		{
			_active = false;
			if (_actionList != null)
			{
				_actionList.Clear();
			}
		});
		for (int i = 0; i < 3; i++)
		{
			_QuickFleetActionMod quickFleetActionMod = new _QuickFleetActionMod();
			UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(_fleetMod0);
			gameObject.transform.SetParent(transform, worldPositionStays: false);
			quickFleetActionMod.InitUI(gameObject.GetComponent<ObjectGroup>());
			_fleetMods.Add(quickFleetActionMod);
		}
		JDBehaviourManager.RegisterUpdateBehaviour(this);
	}

	/// <summary>
	/// Refresh does nothing unless the unlock list contains 33.
	/// </summary>
	private bool CheckFleetButtonEnable()
	{
		List<int> list = Cfg.IconOpen.CheckAllUnlockIcons();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == 33)
			{
				return true;
			}
		}
		return false;
	}

	private void Refresh()
	{
		if (!CheckFleetButtonEnable())
		{
			return;
		}
		_myActions.Clear();
		_actionWaiting.Clear();
		for (int i = 0; i < _actionList.Count; i++)
		{
			if (_actionList[i].uid_atk == User.Uid)
			{
				_myActions.Add(_actionList[i]);
			}
		}
		int count = _myActions.Count;
		// Walks backward so that RemoveAt leaves the unvisited indices valid. An action claimed by
		// a shown bar, either stamped with the new version or reloaded in place, needs no other
		// bar.
		for (int num = count - 1; num >= 0; num--)
		{
			for (int j = 0; j < _fleetMods.Count; j++)
			{
				if (_fleetMods[j].IsShow() && _fleetMods[j].CheckActionUpdate(_myActions[num], _ver))
				{
					_myActions.RemoveAt(num);
					break;
				}
			}
		}
		// Shown bars that no action stamped in the pass above still carry an older _ver, so they
		// are animated out.
		for (int k = 0; k < _fleetMods.Count; k++)
		{
			if (_fleetMods[k].IsShow() && _fleetMods[k].GetDataVersion() < _ver)
			{
				ShutDownMod(_fleetMods[k]);
			}
		}
		// Leftover actions take free bars. Bars still fading out report IsShow as true, so actions
		// that find no free bar wait and are retried on each Update.
		for (int l = 0; l < _myActions.Count; l++)
		{
			if (_myActions[l] != null && !ActiveMod(_myActions[l]))
			{
				_actionWaiting.Add(_myActions[l]);
			}
		}
	}

	/// <summary>
	/// Takes the first hidden bar and snaps it to the next slot, whose index is the count of active
	/// bars. Returns false when all bars are shown.
	/// </summary>
	public bool ActiveMod(P_FleetAction_common action)
	{
		for (int i = 0; i < _fleetMods.Count; i++)
		{
			if (!_fleetMods[i].IsShow())
			{
				_fleetMods[i].SetAction(_ver, action);
				_fleetMods[i].MoveToPosition(_activedFleetMods.Count, 0f);
				_activedFleetMods.Add(_fleetMods[i]);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The first callback runs after the fade-out ends; it removes the bar and slides the others
	/// into their new slots over one second.
	/// </summary>
	public void ShutDownMod(_QuickFleetActionMod mod)
	{
		mod.ShutDown(delegate
		{
			_activedFleetMods.Remove(mod);
			UpdateFleetPosition();
		}, delegate
		{
		});
	}

	private void UpdateFleetPosition()
	{
		for (int i = 0; i < _activedFleetMods.Count; i++)
		{
			_activedFleetMods[i].MoveToPosition(i, 1f);
		}
	}

	public void Update()
	{
		if (_active && _ver < WorldFleetInfo.Inst.GetFleetUpdVer())
		{
			_ver = WorldFleetInfo.Inst.GetFleetUpdVer();
			_actionList = WorldFleetInfo.Inst.GetFleetsInfo();
			Refresh();
		}
		if (_actionWaiting.Count > 0)
		{
			// Iterates backward so that RemoveAt does not skip entries.
			for (int num = _actionWaiting.Count - 1; num >= 0; num--)
			{
				if (_actionWaiting[num] != null && ActiveMod(_actionWaiting[num]))
				{
					_actionWaiting.RemoveAt(num);
				}
			}
		}
	}
}
