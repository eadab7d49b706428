/*
 * Shows the research that is currently running, or a free-state placeholder, in a single produce
 * item. OnCreate must run before OnShow because it sets _buildingPos, which OnShow uses to look up
 * the team. Event listeners update the item on time ticks and on finish, and reload it on harvest.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 研究中
/// </summary>
public class _TechCenterStudying
{
	public Transform transform { get; set; }
	_TechProduceListItem _techItem;

	ProduceTeamInfo _produce;
	int _buildingPos;

	public _TechCenterStudying(Transform trans)
	{
		transform = trans;
		_techItem = new _TechProduceListItem(transform.Find("TopInf"));
	}

	public void OnShow()
	{
		_produce = Uinfo.Instance.Produce.GetProduceTeam(_buildingPos);
		if (_produce.GetBusyTeamNum() > 0)
		{
			// Only the first entry of the team is displayed.
			P_ProduceItem info = _produce.Infos[0];
			_techItem.Refresh(_produce, info);
		}
		else
		{
			SetFree();
		}
	}

	public void OnCreate()
	{
		_produce = Uinfo.Instance.Produce.Tech;
		_buildingPos = 6;
		InitEvent();
	}

	void InitEvent()
	{
		//生产刷新
		EventCenter.Instance.ProduceTimeUpdate.AddListener((type, data) =>
			{
				if (type == ProduceType.Tech)
				{
					// Tick data goes straight to the item without fetching the team again.
					_techItem.Refresh(_produce, data);
				}
			});
		//生产完成
		EventCenter.Instance.ProduceFinish.AddListener((type, data) =>
			{
				if (type == ProduceType.Tech)
				{
					_techItem.Refresh(_produce, data);
				}
			});
		//生产收获
		EventCenter.Instance.Harvest.AddListener((type, data) =>
			{
				if (type == ProduceType.Tech)
				{
					OnShow();
				}
			});
	}

	void SetFree()
	{
		// A synthetic entry marked Free makes the item draw its idle state.
		_techItem.Refresh(_produce, new P_ProduceItem(){ used = ProduceState.Free });
	}
}
