/*
 * Shows one mission row with a title, progress, description, up to four rewards and either a go-to
 * button or a claim button. OnCreate caches the widgets, wires the two buttons and hides them.
 * Refresh fills the row from the mission's config entry, stores the mission for the button
 * handlers and plays a staggered opening animation. ReadReward turns the config reward string into
 * the reward slots.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _MissionListItemGrow : ListItem
{
	[Tooltip ("任务名 文本")]
	private Text _TextMissionTitle;

	[Tooltip ("任务描述 文本")]
	private Text _TextMissionDesc;

	[Tooltip ("领取任务 按钮")]
	private Button _BtnMissionGet;

	[Tooltip ("前往任务 按钮")]
	private Button _BtnMissionForward;

	[Tooltip ("背景图片")]
	private Image _ImageBack;

	[Tooltip ("任务奖励 图标")]
	private Image[] IconsReward;

	private Sprite _spriteMain;
	private Sprite _spriteOther;

	private int missionId;
	private P_Mission mission_info ;
	private RewardItem[] Reward;
	private string _doCount;

	public override void OnCreate()
	{
		_TextMissionTitle = UguiExtension.FindText (transform, "Busy/Title",true);
		_TextMissionDesc = UguiExtension.FindText (transform, "Busy/TextDesc",true);
		_BtnMissionGet = UguiExtension.FindButton (transform, "Busy/ButtonGet",true);
		_BtnMissionForward = UguiExtension.FindButton (transform, "Busy/ButtonGoto",true);
		_ImageBack = UguiExtension.Find<Image> (transform, "Busy/ImageBack",true);

		IconsReward = new Image[4];
		// The slots are named 01 to 04, so i runs from 1 and is stored at i-1.
		for (int i = 1; i < 5; ++i) 
		{
			IconsReward [i-1] = UguiExtension.Find<Image> (transform, "Busy/Icon/0" + i,true);
		}

		Image img = UguiExtension.Find<Image> (transform, "Busy/Imageic",true);
		Image img2 = UguiExtension.Find<Image> (transform, "Busy/Imageic",true);
		_spriteMain = img.sprite;
		_spriteOther = img2.sprite;

		if (_BtnMissionGet != null) {
			_BtnMissionGet.onClick.AddListener (GetReward);
			_BtnMissionGet.gameObject.SetActive (false);
		}

		if (_BtnMissionForward != null) {
			_BtnMissionForward.onClick.AddListener (ForwardTask);
			_BtnMissionForward.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 数据刷新
	/// </summary>
	public void Refresh(P_Mission info,int index)
	{
		cfg_mission mission_cfg = Cfg.Mission.GetData(info.tid);
		// The title is the mission type name in brackets followed by the config name.
		_TextMissionTitle.text = string.Format ("[{0}]", MissionType.GetTypeName (info.gtype)) + mission_cfg.name;
		if (mission_cfg.gtype == 0) 
		{
			_ImageBack.sprite = _spriteMain;
			_TextMissionTitle.color = new Color (1f, 1f, 0.2f, 1f);
		}
		else {
			_ImageBack.sprite = _spriteOther;
			_TextMissionTitle.color = new Color (0f, 1f, 0.84705883f, 1f);
		}

		// A progress suffix is added only when the config sets a required count. For example,
		// do_number 3 and need_count 5 append "(3/5)".
		if (mission_cfg.need_count > 0) {
			_doCount = string.Format ("({0}/{1})", info.do_number, mission_cfg.need_count);
			_TextMissionTitle.text += _doCount;
		}

		mission_info = info;
		ReadReward (mission_cfg.reward);
		// For mission 10, the config description is a format string filled with the player's state
		// name.
		if (info.tid == 10) {
			_TextMissionDesc.text = string.Format(Cfg.Mission.GetDesc(info.tid),GameText.GetStateName(Uinfo.Instance.Player.Info.ustate));
		} else {
			_TextMissionDesc.text = Cfg.Mission.GetDesc(info.tid);
		}

		// finished 0 shows the go-to button and 1 shows the claim button. Any other value hides
		// both.
		_BtnMissionForward.gameObject.SetActive (info.finished == 0);
		_BtnMissionGet.gameObject.SetActive (info.finished == 1);

		ExposedUI.Expose(new S_MissionListClickBtn(_BtnMissionForward, info.tid));

		//生成新增的任务时使用动画滑动显示
		Transform t = transform.Find("Busy");
		// The row collapses horizontally, then grows back over 0.3s after a delay of index*0.1s.
		// Row 3 starts at 0.3s, so the rows open one after another.
		t.localScale = new Vector3(0,1,1);
		Tweener tr = t.DOScaleX(1.0f,0.3f);
		Sequence seq = DOTween.Sequence ();
		seq.AppendInterval(index*0.1f);
		seq.Append(tr);
		seq.OnComplete (
			() => 
			{
				seq = null;
			}
			);
	}

	/// <summary>
	/// 根据模板获取奖励
	/// </summary>
	private void ReadReward(string rewardStr)
	{
		// With no reward string, every slot is hidden.
		if(rewardStr == null)
		{
			for(int i=0;i<IconsReward.Length;i++)
			{
				IconsReward[i].gameObject.SetActive (false);
			}
			return;
		}

		string[] rewards = rewardStr.Split (',');

		for (int i = 0; i < IconsReward.Length; i++) 
		{
			Image preGoBg = IconsReward [i];

			Image mainTexture = preGoBg.transform.Find ("Icon").GetComponent<Image> ();
			_PrizeItemDetail pid = PrzDetail.Create (mainTexture.transform);
			Image icBg = preGoBg.transform.Find ("Image").GetComponent<Image> ();
			Text num = preGoBg.transform.Find ("Text").GetComponent<Text> ();

			// Slots past the last entry are hidden. For example, "1|100,2|5" fills the first two
			// slots and hides the third and fourth.
			if (rewards.Length <= i) 
			{
				preGoBg.gameObject.SetActive (false);
				continue;
			}

			// Each entry is "type|id". An entry with fewer than two parts leaves the slot as it
			// was, and non-numeric parts make int.Parse throw.
			string[] curReward = rewards [i].Split ('|');
			if (curReward.Length >= 2) 
			{
				preGoBg.gameObject.SetActive (true);
				int cfgType = int.Parse (curReward [0]);			//奖励类型
				int cfgId = int.Parse (curReward [1]);  			//ID
				IItemForShow prizeItem = ItemHelper.CreateItemForShow (cfgType, cfgId);

				mainTexture.sprite = prizeItem.GetIcon ();
				pid.Refresh (prizeItem);

				int qua = prizeItem.GetQua ();
				icBg.sprite = SpriteConfig.GetQuaIcon (qua);

				num.text = "x" + GLobal.NumFormat (prizeItem.GetCount ());
			}
		}
	}

	/// <summary>
	/// 任务跳转
	/// </summary>
	private void ForwardTask()
	{
		// The mission dialog closes first, then MissionUtils navigates based on the stored
		// mission's tid.
		DialogManager.CloseDialog<_D_Mission> ();

		MissionUtils.OnClickMission (mission_info.tid);
	}

	//获取任务奖励
	private void GetReward()
	{
		// Ignores clicks that arrive before the first Refresh has stored a mission.
		if (mission_info == null) 
		{
			return;
		}

		Uinfo.Instance.Mission.GetReward (mission_info.tid, (P_MissionReward data) => {
		});
	}
}
