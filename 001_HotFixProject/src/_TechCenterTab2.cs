/*
 * Tech-center tab that combines the research list, the active-research view and a banner for a
 * timed research-speed robot. OnCreate wires both subviews and a per-second handler. OnShow
 * refreshes them and the banner. ShowRob fetches the talent info and shows either the start state
 * or the active level, bonus and countdown. While the robot is active, needRef makes the tick
 * handler update its countdown. When the countdown reaches zero, the handler clears needRef and
 * calls ShowRob again. Completed construction also triggers ShowRob.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TechCenterTab2: TabViewBase
{
	[Tooltip("研究")]
	_TechCenterStudy _study;
	[Tooltip("研究中")]
	_TechCenterStudying _studying;


	//智能机器人
	Text _robotLv;
	Text _robotIncrease;
	Text _robotLeftTime;
	Text _robotCondition;
	Button _btnStart;
	Button _btnChange;


	//data
	P_TalentInfo _talent;
	/// <summary>
	/// End timestamp of the active robot, which the tick handler compares against server time.
	/// </summary>
	long _robotTime;
	/// <summary>
	/// Set only while the robot is active, so the tick handler skips its work the rest of the time.
	/// </summary>
	bool needRef = false;


	public override void Awake()
	{
		base.Awake();
		_study = new _TechCenterStudy(transform.Find("Study"));
		_studying = new _TechCenterStudying(transform.Find("Studying"));

		_robotLv = transform.Find<Text>("Banner/TextName", true);
		_robotIncrease = transform.Find<Text>("Banner/TextIncrease", true);//加成
		_robotLeftTime = transform.Find<Text>("Banner/TextTime", true);
		_robotCondition = transform.Find<Text>("Banner/TextCondition", true);
		_btnStart = transform.Find<Button>("Banner/ButtonStart", true);
		_btnChange = transform.Find<Button>("Banner/ButtonChange", true);

	}

	public override void OnCreate()
	{
		_study.OnCreate();
		_studying.OnCreate();
		//达到倒计时刷新状态的时间
		TimeManager.Instance.TimePassSecond += (ts) =>
			{
				if (needRef)
				{
					// A remaining time of zero or less goes to the else branch, which stops the
					// countdown and redraws the banner.
					if (_robotTime - TimeManager.ServerTimestamp > 0)
					{
						_robotLeftTime.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_robotTime - TimeManager.ServerTimestamp), false, true);
					}
					else
					{
						needRef = false;
						ShowRob();
					}

				}

			};
		EventCenter.Instance.ConstructingFinish.AddListener((info) =>
			{
				ShowRob();

			});
	}

	public override void OnShow()
	{
		_study.OnShow();
		_studying.OnShow();
		ShowRob();

	}

	public void ShowRob()
	{
		//查找功能开放配置

		if (Uinfo.Instance.VipShop.IsFuncStart(22))
		{
			// The banner is only filled in when the talent refresh calls back, so it shows its
			// previous content until then.
			Uinfo.Instance.Talent.RefreshInfo(() =>
				{
					_talent = Uinfo.Instance.Talent.GetTechInfo();
					// A negative remaining time means the robot has expired, so the start state is
					// shown. A remaining time of exactly zero still takes the active branch.
					if (_talent.end_ts - TimeManager.ServerTimestamp < 0)
					{
						_robotLv.text = Lang.Get("智能机器人");
						_robotIncrease.text = "";
						_robotLeftTime.text = "";
						_robotCondition.text = Lang.Get("启用后可加速科研进程");
						_btnStart.gameObject.SetActive(true);
						_btnChange.gameObject.SetActive(false);
					}
					else
					{
						//确保倒计时刷新显示
						needRef = true;
						cfg_talent data = Cfg.Talent.GetData(_talent.id);
						//lv
						_robotLv.text = Lang.Get("Lv.") + data.level + " " + Lang.Get("智能机器人");
						//Increase
						if (data.buff % 3600 == 0)
						{
							_robotIncrease.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), data.buff / 3600);
						}
						else
						{
							_robotIncrease.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"), data.buff / 3600, data.buff % 3600 / 60);
						}

						//LeftTime
						_robotTime = _talent.end_ts;
						_robotLeftTime.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)(_robotTime - TimeManager.ServerTimestamp), false, true);
						_robotCondition.text = "";
						_btnStart.gameObject.SetActive(false);
						_btnChange.gameObject.SetActive(true);
					}

					// Both buttons are rebound on every refresh so they pass the _talent just
					// fetched.
					_btnStart.onClick.SetListener(() =>
						{
							DialogManager.Show<_D_BuffBot>().OnShow(_talent);
							Game.Instance.AudioManager.PlaySound(AudioType.Effect, 73);	

						});

					_btnChange.onClick.SetListener(() =>
						{
							DialogManager.Show<_D_BuffBot>().OnShow(_talent);
							Game.Instance.AudioManager.PlaySound(AudioType.Effect, 73);	
						});

				});
		}
		else
		{
			_robotLv.text = Lang.Get("智能机器人");
			_robotIncrease.text = "";
			_robotLeftTime.text = "";
			_robotCondition.text = Lang.Get("启用后可加速科研进程");
			_btnStart.gameObject.SetActive(true);
			_btnChange.gameObject.SetActive(false);

			_btnStart.onClick.SetListener(() =>
				{
					// The feature is not open yet: the start button offers a jump, and the
					// callback closes the tech-center dialog if it is still showing.
					DialogManager.Show<_D_JumpConfirm>().OnShow(
						JumpType.TechRobot, () =>
						{
							if (DialogManager.IsDialogShown("_D_TechCenter"))
							{
								DialogManager.CloseDialog<_D_TechCenter>();
							}
						});
					Game.Instance.AudioManager.PlaySound(AudioType.Effect, 73);	
				});
		}
	}
}
