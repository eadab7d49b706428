using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PromptInfo : UniqueModule
{
	public Dictionary<int,bool> Info{get;set;}
	private const int PROMPTNUMBER = 29;
	private const string PromptDay = "PromptDay";
	public override void Begin ()
	{
		// Info is assigned just above, so the null test never fires. The reset depends only on the
		// stored day-of-month differing from the server's current day.
		Info = new Dictionary<int, bool>();
		int day = PlayerPrefs.GetInt (PromptDay, -1);
		if (Info == null || day != TimeManager.ServerDateTime.Day)
		{
			Reset ();
		}
		// Runs after any reset, so on a new day it reads back the all-true values that Reset just
		// wrote.
		Init();
	}
	/// <summary>
	/// Reads from local storage.
	/// </summary>
	private void Init()
	{
		ReadFromLocal ();
    }
	/// <summary>
	/// 设置
	/// </summary>
	public void SetPrompt(int opcade,bool prompt)
	{
		if (Info != null) 
		{
			Info[opcade]=prompt;
			WriteToLocal ();
		}
	}
	public bool GetValue(int index)
	{
		// The upper bound is inclusive, because keys run from 0 to PROMPTNUMBER.
		if (index < 0 || index > PROMPTNUMBER)
			return false;
		return Info[index];
	}
	/// <summary>
	/// Reset this instance.
	/// </summary>
	void Reset()
	{
		// Adds PROMPTNUMBER+1 entries, one for each PromptOpcode constant from 0 to 29.
		Info = new Dictionary<int, bool>(PROMPTNUMBER);
		for (int i = 0; i <= PROMPTNUMBER; ++i)
		{
			Info.Add(i, true);
		}
		PlayerPrefs.SetInt (PromptDay,TimeManager.ServerDateTime.Day);
		WriteToLocal ();
	}
	void WriteToLocal()
	{
		// Iterates by Count, so keys must stay contiguous from 0. A key added through SetPrompt
		// above PROMPTNUMBER would break the Info[i] lookup.
		for (int i = 0; i < Info.Count; ++i) 
		{
			PlayerPrefs.SetInt ("PromptOpcode" + i, Info[i]?1:0);
		}
	}
	void ReadFromLocal()
	{
		for (int i = 0; i < PROMPTNUMBER+1; i++) 
		{
			// A missing key defaults to 1, which means the prompt is shown.
			int value = PlayerPrefs.GetInt ("PromptOpcode" + i,1);
            Info[i]=(value==1);
		}
	}
}
public class PromptOpcode{
	/// <summary>
	/// 加速科研
	/// </summary>
	public const int SpeedupTehc=0;
	/// <summary>
	/// 加速建造
	/// </summary>
	public const int SpeedupBuild=1;
	/// <summary>
	/// 加速机器人
	/// </summary>
	public const int SpeedupRobot=2;
	/// <summary>
	/// 加速生产
	/// </summary>
	public const int SpeedupProduce=3;
	/// <summary>
	/// 召回舰队
	/// </summary>
	public const int Recall=4;
	/// <summary>
	/// 驱动舰队
	/// </summary>
	public const int FleetWarp=5;
	/// <summary>
	/// 购买加速道具
	/// </summary>
	public const int BuySpeedupProp=6;
	/// <summary>
	/// 购买城市保护
	/// </summary>
	public const int BuyProtect=7;
	/// <summary>
	/// 购买资源箱
	/// </summary>
	public const int BuyResBox=8;
	/// <summary>
	/// 购买建造位
	/// </summary>
	public const int BuyBuildingQueue=9;
	/// <summary>
	/// 购买自动建造位
	/// </summary>
	public const int BuyAutoBuilding=10;
	/// <summary>
	/// 购买行动力
	/// </summary>
	public const int BuyTili=11;
	/// <summary>
	/// 刷新任务
	/// </summary>
	public const int RefreshDailyTasks=12;
	/// <summary>
	/// 重置日常任务
	/// </summary>
	public const int ResetDailyTasks=13;
	/// <summary>
	/// 完成日常任务
	/// </summary>
	public const int FinishDailyTasks=14;
	/// <summary>
	/// 太空商人
	/// </summary>
	public const int SpaceTrader=15;
	/// <summary>
	/// 运输船
	/// </summary>
	public const int TradeShip=16;
	/// <summary>
	/// 侦查
	/// </summary>
	public const int Scout=17;
	/// <summary>
	/// 购买月卡
	/// </summary>
	public const int BuyMonthCard=18;
	/// <summary>
	/// 洗涤舰船属性
	/// </summary>
	public const int WashShip=19;
	/// <summary>
	/// 购买材料
	/// </summary>
	public const int BuyMat=20;
	/// <summary>
	/// 改变指挥官头像
	/// </summary>
	public const int ChangeCommanderFace=21;
	/// <summary>
	/// 购买舰船经验
	/// </summary>
	public const int BuyShipExp=22;
	/// <summary>
	/// 购买宣传
	/// </summary>
	public const int BuyBroadcast=23;
	/// <summary>
	/// 购买布防
	/// </summary>
	public const int BuyDefensive=24;
	/// <summary>
	/// 传送
	/// </summary>
	public const int Teleport=25;
	/// <summary>
	/// 去除官职
	/// </summary>
    public const int RemoveOffice=26;
	/// <summary>
	/// 分享
	/// </summary>
	public const int ShareBattleResult=27;
	/// <summary>
	/// 撰写邮件
	/// </summary>
	public const int SendEmail=28;
	/// <summary>
	/// 升级Monst
	/// </summary>
	public const int UpgradeMonst=29;
}
