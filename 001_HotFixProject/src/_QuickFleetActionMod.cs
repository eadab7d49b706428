/*
 * Drives one animated fleet action bar: a name with fleet and phase, remaining time, a progress
 * fill, and return, speed-up and locate buttons that pass the current action to WorldFleetInfo.
 * The owner calls SetAction to fill and show the bar, CheckActionUpdate to match a new server
 * action, and ShutDown to slide and fade it out. IsShow and GetDataVersion let the owner track the
 * bar. Update, registered in Awake, refreshes text and progress each frame and re-syncs the local
 * clock. SetModScale derives bar width and button positions from the name text width and the list
 * of active buttons.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _QuickFleetActionMod : IUpdate
{
	private static float DUR_TIME = 0.6f;

	/// <summary>
	/// Y positions for slots 0 to 2 used by MoveToPosition; any other index is out of range.
	/// </summary>
	private static float[] posY = new float[3]
	{
		296f,
		196f,
		96f
	};

	private float _currentTextLength;

	private ObjectGroup UI;

	private float _modWidth;

	private _QuickButtonFleetAction _mainMod;

	[SerializeField]
	private Image _processImg;

	[SerializeField]
	private Text _txtName;

	[SerializeField]
	private Text _txtTime;

	[SerializeField]
	private Button _btnCallback;

	[SerializeField]
	private Button _btnCallback2;

	[SerializeField]
	private Button _btnSpeedup;

	[SerializeField]
	private Button _btnLocation;

	[SerializeField]
	private GameObject _modRoot;

	[SerializeField]
	private RectTransform _infoBarHorizon;

	[SerializeField]
	private GameObject _touchBlock;

	[SerializeField]
	private Image[] _fadeImg;

	private int _startTs;

	private int _reachTs;

	private float _startTime;

	private P_FleetAction_common _action;

	private bool _isShow;

	private bool _enableActive;

	/// <summary>
	/// Owner data version last applied to this bar; the owner shuts down a shown bar whose version
	/// is older than its own.
	/// </summary>
	private int _ver = -1;

	private List<Transform> _activeButtonTransform = new List<Transform>();

	public GameObject gameObject => UI.gameObject;

	public Transform transform => UI.transform;

	public void InitUI(ObjectGroup a)
	{
		UI = a;
		_modRoot = UI.Get<Transform>("_modRoot").gameObject;
		_infoBarHorizon = UI.Get<RectTransform>("_mod");
		_touchBlock = UI.Get<Transform>("_touchBlock").gameObject;
		_processImg = UI.Get<Image>("_processImg");
		_txtName = UI.Get<Text>("_txtName");
		_txtTime = UI.Get<Text>("_txtTime");
		_btnCallback = UI.Get<Button>("_btnCallback");
		_btnCallback2 = UI.Get<Button>("_btnCallback2");
		_btnSpeedup = UI.Get<Button>("_btnSpeedup");
		_btnLocation = UI.Get<Button>("_btnLocation");
		_fadeImg = new Image[2];
		_fadeImg[0] = UI.Get<Image>("_btnLocation");
		_fadeImg[1] = UI.Get<Image>("_processImg");
		Awake();
	}

	/// <summary>
	/// A result of 1 only stamps the version and keeps the shown data, 0 reloads the bar with the
	/// new action, and any other value leaves the bar unchanged and returns false.
	/// </summary>
	public bool CheckActionUpdate(P_FleetAction_common _newAction, int newver)
	{
		switch (WorldFleetInfo.IsSameFleet(_action, _newAction))
		{
		case 1:
			_ver = newver;
			return true;
		case 0:
			SetAction(newver, _newAction);
			return true;
		default:
			return false;
		}
	}

	private void Awake()
	{
		JDBehaviourManager.RegisterUpdateBehaviour(this);
		_btnCallback2.onClick.AddListener(delegate
		{
			WorldFleetInfo.Return(_action);
		});
		_btnCallback.onClick.AddListener(delegate
		{
			WorldFleetInfo.Return(_action);
		});
		_btnSpeedup.onClick.AddListener(delegate
		{
			WorldFleetInfo.SpeedUp(_action);
		});
		_btnLocation.onClick.AddListener(delegate
		{
			WorldFleetInfo.GotoLocation(_action);
		});
		EventCenter.Instance.Logout.AddListener(delegate
		{
			_enableActive = false;
		});
		_enableActive = true;
	}

	public void RefreshButton()
	{
		_activeButtonTransform.Clear();
		_btnSpeedup.gameObject.SetActive(value: false);
		_btnCallback.gameObject.SetActive(value: false);
		_btnCallback2.gameObject.SetActive(value: false);
		// A fill of 0.08 matches the base of Update's progress formula, so a reset bar shows zero
		// progress.
		_processImg.fillAmount = 0.08f;
	}

	private void SetButtonActive(Button btn)
	{
		btn.gameObject.SetActive(value: true);
		if (!_activeButtonTransform.Contains(btn.transform))
		{
			_activeButtonTransform.Add(btn.transform);
			SetModScale();
		}
	}

	private void SetButtonActiveFalse(Button btn)
	{
		btn.gameObject.SetActive(value: false);
		if (_activeButtonTransform.Contains(btn.transform))
		{
			_activeButtonTransform.Remove(btn.transform);
			SetModScale();
		}
	}

	public void SetAction(int newver, P_FleetAction_common action = null)
	{
		_ver = newver;
		// Cleared first so that a null action leaves the bar without data; Update then skips it,
		// and visibility is left as it was.
		_action = null;
		RefreshButton();
		if (action != null)
		{
			_action = action;
			_reachTs = _action.GetReachTs();
			_startTs = _action.GetStartTs();
			_startTime = Time.time;
			ResetTimeValue();
			_txtName.text = string.Format("{0}", GetActionName(_action));
			_txtTime.text = WorldUtils.getLastTime_HMS(_action.GetEndTs());
			// Speed-up is offered only for battle types of 90 or below.
			if (_action.GetBattleType() <= 90)
			{
				SetButtonActive(_btnSpeedup);
			}
			_isShow = true;
			_modRoot.SetActive(value: true);
			gameObject.SetActive(value: true);
			_touchBlock.SetActive(value: false);
			// Width and slide-in wait a frame so that SetModScale reads the name's width after the
			// new text has gone through layout.
			_Scheduler.Instance.PerformInNextFrame(DoTextPerf);
		}
	}

	private void DoTextPerf()
	{
		SetModScale();
		DoActive();
	}

	private void SetModScale()
	{
		_currentTextLength = _txtName.rectTransform.sizeDelta.x;
		// Example: a name 200 wide gives num 70; with two active buttons the width is 70+230+82 =
		// 382, and the buttons sit at x 257 and 343.
		float num = _currentTextLength - 130f;
		_modWidth = num + 230f + (float)(_activeButtonTransform.Count - 1) * 82f;
		_infoBarHorizon.sizeDelta = new Vector2(_modWidth, 70f);
		for (int i = 0; i < _activeButtonTransform.Count; i++)
		{
			_activeButtonTransform[i].localPosition = new Vector3(num + 156f + 31f + (float)(86 * i), 0f, 0f);
			if (_activeButtonTransform[i] == _btnCallback)
			{
				_btnCallback2.transform.localPosition = _btnCallback.transform.localPosition;
			}
			else if (_activeButtonTransform[i] == _btnCallback2)
			{
				_btnCallback.transform.localPosition = _btnCallback2.transform.localPosition;
			}
		}
	}

	private string GetActionName(P_FleetAction_common actionInfo)
	{
		string arg = "";
		string arg2 = "";
		switch (WorldFleetInfo.Inst.GetActionTeamID(actionInfo))
		{
		case 1:
			arg = Lang.Get("第一舰队");
			break;
		case 2:
			arg = Lang.Get("第二舰队");
			break;
		case 10:
			arg = Lang.Get("联合舰队");
			break;
		default:
			arg = Lang.Get("第三舰队");
			break;
		}
		// Called every frame from Update, so buttons follow the phase. A status of 1 or more is
		// shown as returning. Before the reach time, the first return button shows. After it,
		// speed-up and that button are dropped and the second return button is shown.
		if (actionInfo.GetStu() >= 1)
		{
			_btnCallback.gameObject.SetActive(value: false);
			_btnCallback2.gameObject.SetActive(value: false);
			arg2 = Lang.Get("返航");
		}
		else
		{
			long num = TimeManager.ServerTimestamp;
			if (num < actionInfo.GetReachTs())
			{
				SetButtonActive(_btnCallback);
				arg2 = Lang.Get("出征");
			}
			else
			{
				SetButtonActiveFalse(_btnCallback);
				SetButtonActiveFalse(_btnSpeedup);
				SetButtonActive(_btnCallback2);
				arg2 = Lang.Get("就位");
			}
		}
		return arg + " " + arg2;
	}

	private void ResetTimeValue()
	{
		// Backdates _startTime by the server seconds elapsed since start, so Time.time minus
		// _startTime counts seconds since the action began. Example: started 30 s ago at Time.time
		// 100 gives 70.
		_startTime = Time.time - (float)(TimeManager.ServerTimestamp - _action.GetStartTs());
	}

	/// <summary>
	/// Puts the bar just off-screen at -_modWidth. The first image fades in over one second and
	/// then the bar slides to x 0; the second image fades in alongside.
	/// </summary>
	public void DoActive()
	{
		_infoBarHorizon.transform.DOKill();
		_infoBarHorizon.transform.localPosition = new Vector3(0f - _modWidth, 0f, 0f);
		for (int i = 0; i < _fadeImg.Length; i++)
		{
			_fadeImg[i].color = new Color(1f, 1f, 1f, 0f);
			_fadeImg[i].DOKill();
			if (i <= 0)
			{
				_fadeImg[i].DOFade(1f, 1f).OnComplete(delegate
				{
					_infoBarHorizon.transform.DOLocalMoveX(0f, DUR_TIME).SetEase(Ease.InOutQuad);
				});
			}
			else
			{
				_fadeImg[i].DOFade(1f, 1f);
			}
		}
	}

	/// <summary>
	/// Blocks touches during the exit, snaps the bar to -156 and slides it to -_modWidth. Both
	/// images then fade out over 0.3 s. _isShow stays true until the first fade ends, so the owner
	/// cannot reuse the bar mid-exit.
	/// </summary>
	public void ShutDown(Action callback, Action callbackMiddle)
	{
		_touchBlock.SetActive(value: true);
		_infoBarHorizon.transform.DOKill();
		_infoBarHorizon.transform.localPosition = new Vector3(-156f, 0f, 0f);
		_infoBarHorizon.transform.DOLocalMoveX(0f - _modWidth, DUR_TIME).SetEase(Ease.InOutQuad).OnComplete(delegate
		{
			callbackMiddle();
			for (int i = 0; i < _fadeImg.Length; i++)
			{
				_fadeImg[i].color = new Color(1f, 1f, 1f, 1f);
				_fadeImg[i].DOKill();
				if (i <= 0)
				{
					_fadeImg[i].DOFade(0f, 0.3f).OnComplete(delegate
					{
						_isShow = false;
						_touchBlock.SetActive(value: false);
						_modRoot.SetActive(value: false);
						gameObject.SetActive(value: false);
						callback();
					});
				}
				else
				{
					_fadeImg[i].DOFade(0f, 0.3f);
				}
			}
		});
	}

	public bool IsShow()
	{
		return _isShow;
	}

	/// <summary>
	/// A dtime of 0 snaps the bar to the slot; a larger value tweens Y. DOKill first stops any
	/// earlier move.
	/// </summary>
	public void MoveToPosition(int index, float dtime)
	{
		transform.DOKill();
		if (dtime > 0f)
		{
			transform.DOLocalMoveY(posY[index], dtime);
			return;
		}
		transform.localPosition = new Vector3(transform.localPosition.x, posY[index], transform.localPosition.z);
	}

	public int GetDataVersion()
	{
		return _ver;
	}

	public void Update()
	{
		if (_enableActive && _action != null)
		{
			_txtTime.text = WorldUtils.getLastTime_HMS(_action.GetEndTs());
			_txtName.text = string.Format("{0}", GetActionName(_action));
			// Maps the slider value into the range 0.08 to 0.92; a value of 0.5 gives a fill of
			// 0.5.
			_processImg.fillAmount = 0.08f + 0.84f * WorldUtils.getTimeValueForSlider_smooth(_reachTs, _startTs, _startTime);
			float num = TimeManager.ServerTimestamp - _startTs;
			float num2 = Time.time - _startTime;
			// When server-elapsed and local-elapsed time drift more than 2 s apart, the local
			// start time is re-derived.
			if (Mathf.Abs(num - num2) > 2f)
			{
				ResetTimeValue();
			}
			// Re-runs layout whenever the name's width differs from the one last measured.
			if (_currentTextLength != _txtName.rectTransform.sizeDelta.x)
			{
				SetModScale();
			}
		}
	}
}
