/*
 * A lazily created singleton that maps game events to sound ids. InitEvent subscribes to
 * construction finish, tech production finish and push code 2049, and each calls PlaySound.
 * Because _isActive is a readonly false, PlaySound never plays anything.
 */
using UnityEngine;
public class TO_Report
{
	private static readonly bool _isActive = false;

	private static TO_Report _inst;
	public static TO_Report Inst
	{
		get 
		{
			if(_inst == null)
			{
				_inst =  new TO_Report();
			}
			return _inst;
		}
	}

	public void InitEvent()
	{
		EventCenter.Instance.ConstructingFinish.AddListener(data => {
			PlaySound(10002);
		});

		EventCenter.Instance.ProduceFinish.AddListener((type,data) => {
			switch (type)
			{
				case ProduceType.Tech: PlaySound(10001); break;
            }

		});

		EventCenter.Instance.Push.AddListener((code, data) => {
			switch (code)
			{
				case 2049: PlaySound(10012); break;//收到战报时
			}
		});
	}

	public void PlaySound(int type)
	{
		if(_isActive)
		{
			Game.Instance.AudioManager.PlaySound(AudioType.Mp3, type, 1.0f);
		}
		
	}

	
}
