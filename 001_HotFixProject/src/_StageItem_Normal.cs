/*
 * Drives one stage node in the rebel stage list. OnCreate binds the child widgets, and SetInfo
 * stores the dungeon config and the server state, runs Init once, then runs Clean followed by
 * RefreshUI. RefreshUI sorts the node into Locked, Active or Defeat and shows the matching reward
 * box. Init fixes whether the reward box sits on the left or the right, and RefreshUI finds that
 * side again through targetRewardRoot. The reward button opens dialogs that call RefreshUI back
 * when they finish.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _StageItem_Normal
{
	private Button _btnAttack;
	private Text _textRebelName;
	private Image _imgRebel;
	private Image _imgRebelBack;
	private GameObject _objRebelFree;
	private GameObject[] _objReward;
	private GameObject[] _objFreeReward;
	private Button[] _btnReward;
	private Image[] _iconRewardShip;
	private Image[] _iconFreeRewardShip;
	private Image[] _iconFreeRewardQua;
	private GameObject _objRebelFocus;
	public Transform transform;
	public GameObject gameObject;
	private string StageInfo;
	private bool _enableClick;
	private Color unlockNormal;
	private Button targetRewardButton;
	private GameObject targetRewardRoot;
	private GameObject targetFreeRewardRoot;
	private int incoming_mid;
	private Canvas _canvas;

	public cfg_rebel_dungeon _info { get; private set; }
	public P_Rebel_state _rebel_state { get; private set; }
	public ModType _modtype { get; private set; }

	/// <summary>
	/// Only the Active branch of RefreshUI sets _enableClick and Clean resets it, so only the next
	/// rebel to fight opens the detail dialog.
	/// </summary>
	public void Click()
	{
		if (_enableClick)
		{
            DialogManager.Show<_D_StageDetail>().OnShow(  _info, _rebel_state, incoming_mid);
		}
	}

	/// <summary>
	/// Returns the node to a blank locked look, with Free shown, both reward boxes hidden and
	/// clicking off. With allClean the data is dropped too, so the next SetInfo runs Init again.
	/// </summary>
	private void Clean(bool allClean = false)
	{
		_imgRebel.gameObject.SetActive(false);
		_imgRebelBack.gameObject.SetActive(false);
		_objRebelFree.SetActive(true);
		_textRebelName.color = Color.white;
		_textRebelName.gameObject.SetActive(false);

		if (_objRebelFocus != null)
		{
			_objRebelFocus.SetActive(false);
		}

		_objReward[0].SetActive(false);
		_objReward[1].SetActive(false);

		_objFreeReward[0].SetActive(false);
		_objFreeReward[1].SetActive(false);

		_enableClick = false;

		if (allClean)
		{
			_info = null;
			_rebel_state = null;
		}
	}

	/// <summary>
	/// Runs only from SetInfo when _info was null, so the listeners are set once. The reward side
	/// stays as first chosen even if later SetInfo calls change _info. _rebel_state must already be
	/// assigned, because the reward id is read from it.
	/// </summary>
	private void Init()
	{
		_btnAttack.onClick.SetListener(Click);
		unlockNormal = new Color32(72, 167, 191, 255);

		// Columns at x 3 or more use index 0, the left box from OnCreate, and the others use the
		// right box; x 4 gives left and x 2 gives right.
		var targetIndex = _info.GetPos().x >= 3 ? 0 : 1;
		targetRewardButton = _btnReward[targetIndex];
		targetRewardRoot = _objReward[targetIndex];
		targetFreeRewardRoot = _objFreeReward[targetIndex];

		var rewardId = Cfg.Rebel.GetRewardId(_rebel_state);
		var icon = Cfg.Rebel.GetSearchingRewardIcon(rewardId);
		// The paid and free boxes on the chosen side share the same reward icon.
		_iconRewardShip[targetIndex].sprite = _iconFreeRewardShip[targetIndex].sprite = icon;

		var qua = Cfg.Rebel.GetRewardQua(rewardId);
		if(qua != 0)
			_iconFreeRewardQua[targetIndex].sprite = SpriteConfig.GetQuaIcon(qua);
		
		targetRewardButton.onClick.SetListener(() =>
		{
			if (_info == null || _rebel_state == null) return;
			Game.Instance.AudioManager.PlaySound(AudioType.UISound, 82);
			// The reward id is read again at click time, because the state may have changed since
			// Init.
			rewardId = Cfg.Rebel.GetRewardId(_rebel_state);

			if (rewardId <= 0) return;
			// Player ships open the ship choice dialog and other rewards open the item view; both
			// call RefreshUI back when done.
			if (Cfg.Ship.IsPlayerShip(rewardId))
				DialogManager.Show<_D_RebelShipSelect>().OnShow(_rebel_state, RefreshUI);
			else
				DialogManager.Show<_D_Top_SearchItem>().OnShow(_rebel_state, RefreshUI);
		});

		// Deferred one frame; SetSortingOrderAfterAFrame puts the children one sorting order above
		// the stages canvas.
		_Scheduler.Instance.PerformInNextFrame(SetSortingOrderAfterAFrame);
	}

	private void SetSortingOrderAfterAFrame()
	{
		// The canvas is cached on the first success; without a _D_Stages instance nothing changes.
		if (_canvas == null && _D_Stages.Instance != null)
		{
			_canvas = _D_Stages.Instance.Canvas;
		}
		if (_canvas != null)
			transform.gameObject.SetSortingOrderToChildren(_canvas.sortingOrder + 1);
	}

	public void RefreshUI()
	{
		// Missing data falls back to the cleared look.
		if (_rebel_state == null || _info == null)
		{
			Clean();
			return;
		}
		// Stored for Click and for AddEffectToRebel, which runs before the branches below.
		incoming_mid = Uinfo.Instance.Stage.RebelInfo.next_rebel;
		// Recovers the side index chosen in Init, since only targetRewardRoot is kept.
		var rewardIndex = Array.IndexOf(_objReward, targetRewardRoot);
		var rewardId = Cfg.Rebel.GetRewardId(_rebel_state);
		_iconRewardShip[rewardIndex].sprite = _iconFreeRewardShip[rewardIndex].sprite = Cfg.Rebel.GetSearchingRewardIcon(rewardId);
		var qua = Cfg.Rebel.GetRewardQua(rewardId);
		if (qua != 0)
			_iconFreeRewardQua[rewardIndex].sprite = SpriteConfig.GetQuaIcon(qua);
		// 先假设是未解锁
		_modtype = ModType.Locked;
		
		AddEffectToRebel();

		// 如果战胜过
		if (_rebel_state.win_count > 0)
		{
			// 解锁的制定颜色
			_textRebelName.color = unlockNormal;
			_modtype = ModType.Defeat;
			// 该关卡是否给战备红包
			var ships = Cfg.Rebel.GetRewardShipsFromNormal(_rebel_state.mid);
			if (ships != null)
			{
				targetRewardButton.enabled = true;
				// The box shows when neither reward has been taken, or when there are two ships
				// and one is still left. One ship with get_first 1 and get_second 0 hides it,
				// while two ships with the same flags show it.
				if ((_rebel_state.get_first == 0 && _rebel_state.get_second == 0) || (ships.Length == 2 && (_rebel_state.get_first == 0 || _rebel_state.get_second == 0)))
				{
					targetRewardButton.enabled = true;
					targetRewardRoot.SetActive(true);
					// The highlight effect marks only the case where nothing has been taken.
					if (_rebel_state.get_first == 0 && _rebel_state.get_second == 0)
					{
						AddGetShipEffect();
					}
					else
					{
						RemoveGetShipEffect();
					}
				}
				else
				{
					targetRewardRoot.SetActive(false);
				}
			}
			else
			{
				targetRewardRoot.SetActive(false);
			}
		}
		else if (incoming_mid == _rebel_state.mid)
		{
			// In the Active state the reward box can be seen but not pressed.
			targetRewardButton.enabled = false;
			var ships = Cfg.Rebel.GetRewardShipsFromNormal(_rebel_state.mid);
			if (ships != null)
			{
				targetRewardRoot.SetActive(true);
			}
			else
			{
				targetRewardRoot.SetActive(false);
			}
			// 将该Item置为可攻击模式
			_enableClick = true;
			_modtype = ModType.Active;
			
			if (_objRebelFocus != null)
			{
				_objRebelFocus.SetActive(true);
			}
			else
			{
				// The focus object is loaded once and then reused; Clean only hides it.
				_objRebelFocus = UnityEngine.Object.Instantiate(AssetBundleLoader.Load<GameObject>("Can attack_Ordinary"), transform);
				_objRebelFocus.SetLayerToChildren(12);
			}
		}
		else
		{
			// Stages neither won nor next stay Locked and show their reward inside the Free cover
			// instead.
			var ships = Cfg.Rebel.GetRewardShipsFromNormal(_rebel_state.mid);
			if (ships != null)
			{
				targetFreeRewardRoot.SetActive(true);
			}
			else
			{
				targetFreeRewardRoot.SetActive(false);
			}
		}

		if (_modtype != ModType.Locked)
		{
			_imgRebel.gameObject.SetActive(true);
			_imgRebelBack.gameObject.SetActive(true);
			_objRebelFree.SetActive(false);
			_textRebelName.gameObject.SetActive(true);
			// Type 2 shows its configured name; otherwise chapter plus the stage within it (1 to 6),
			// e.g. mid 14 in chapter 3 gives "3-2".
			_textRebelName.text = _info.type == 2 ? _info.mname : $"{_info.chapter}-{(_info.mid - 1) % 6 + 1}";
		}
	}

	public Button GetActiveButton()
	{
		return _btnAttack;
	}

	public void SetInfo(cfg_rebel_dungeon info, P_Rebel_state detail_info)
	{
		// State is assigned before Init because Init reads it. Clean before RefreshUI clears boxes
		// and focus left over from earlier data.
		gameObject.SetActive(true);
		_rebel_state = detail_info;
		if (_info == null)
		{
			_info = info;
			Init();
		}
		else
		{
			_info = info;
		}

		Clean();

		RefreshUI();
	}

	public void SetEmpty(bool allClean = false)
	{
		// A node that never got data is left alone.
		if (_info != null)
		{
			Clean(allClean);
		}
	}

	private void AddEffectToRebel()
	{
		// Passes the attack button, this stage's mid and the next rebel's mid to ExposedUI.
		ExposedUI.Expose(new S_RebelItemBtn(GetActiveButton(), _info.mid, incoming_mid));
	}

	/// <summary>
	/// Must run before any other call. In every array index 0 is the left widget and 1 is the
	/// right. The free copies sit under Free, so hiding Free hides them too.
	/// </summary>
	public void OnCreate(Transform trans)
	{
		transform = trans;
		gameObject = trans.gameObject;
		_btnAttack = transform.FindButton("Button", true);
		_textRebelName = transform.FindText("Text", true);
		_imgRebel = transform.Find<Image>("Icon", true);
		_imgRebelBack = transform.Find<Image>("BossImg_01", true);
		_objRebelFree = transform.Find("Free").gameObject;
		_objReward = new GameObject[2] {
			transform.Find("RewardShipLeft").gameObject,
			transform.Find("RewardShipRight").gameObject
		};
		_btnReward = new Button[2] {
			_objReward[0].transform.FindButton("Btn", true),
			_objReward[1].transform.FindButton("Btn", true)
		};
		_iconRewardShip = new Image[2] {
			_btnReward[0].transform.Find<Image>("Image", true),
			_btnReward[1].transform.Find<Image>("Image", true)
		};
		_objFreeReward = new GameObject[2] {
			transform.Find("Free/RewardShipLeft").gameObject,
			transform.Find("Free/RewardShipRight").gameObject
		};
		_iconFreeRewardShip = new Image[2]
		{
			_objFreeReward[0].transform.Find<Image>("Btn/Image", true),
			_objFreeReward[1].transform.Find<Image>("Btn/Image", true)
		};
		_iconFreeRewardQua = new Image[2]
		{
			_objFreeReward[0].transform.Find<Image>("Btn/Qua", true),
			_objFreeReward[1].transform.Find<Image>("Btn/Qua", true)
		};
	}

	private void AddGetShipEffect()
	{
		// Effect 1032 is created only if the button has none yet, so repeated refreshes do not
		// stack it.
		var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, 1032);
		if (effect == null)
		{
			new EffectDialogClickableSquare(targetRewardButton.transform, 1032, true);
		}
	}

	private void RemoveGetShipEffect()
	{
		var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, 1032);
		if (effect != null)
		{
			effect.DestroyEffect();
		}
	}
}
