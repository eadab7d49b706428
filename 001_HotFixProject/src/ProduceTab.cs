/*
 * Builds the production queue list for one building and keeps it in sync. DoShow reads the
 * building's ProduceTeamInfo and fills one of two list views: the soldier list for positions
 * 21–23, the material list otherwise. It adds busy rows, then one Use row, then Free rows, then an
 * Extend row. Event listeners registered in OnCreate filter events by production type and
 * position, then refresh, replace or remove rows. OnCreate must run before OnShow because it
 * creates the list views and reads the labels. The _produce field set by DoShow is shared by every
 * handler and by the buy-team button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine.UI;


/// <summary>
/// 生产Tab具体child，包含按钮点击相应，列表刷新相关
/// </summary>
public class ProduceTab : TabViewBase 
{
	/// <summary>
	/// Both list views are created on the same "Scroll View" transform. Which one receives a row
	/// depends on the building position.
	/// </summary>
	private ListView _listViewSolider;
	private ListView _listViewMat;

	[Tooltip("空闲队列数量")]
	private Text _textFreeTeamNum;

	    [Tooltip("生产中队列数量")]
	private Text _textBusyTeamNum;

	    [Tooltip("增加新队列")]
	protected Button _buttonIncreaseTeam;

	/// <summary>
	/// Stays null until the first DoShow; NeedHandle ignores all events while it is null.
	/// </summary>
	protected ProduceTeamInfo _produce;
	protected int _buildingPos;

	private RectTransform _content;

	protected ObjectGroup UI;

	/// <summary>
	/// 每个prefab的高度
	/// </summary>
	private int _cardHeight = 180;

	public override void Awake()
	{
		// Created in Awake so that OnCreate can look up the labels and the button through it.
		UI = ObjectGroup.AddOrGet(gameObject);
	}

	public override void OnCreate()
	{
		gameObject.SetActive(true);
		Transform t = transform.Find("Scroll View");
		_listViewSolider = ListView.Create<_soldierProduceListItem>(t);
		_listViewMat = ListView.Create<_MatProduceItem>(t);

		_textFreeTeamNum = UI.Text("__TextFreeTeam");
		_textBusyTeamNum = UI.Text("__TextBusyTeam");
		_buttonIncreaseTeam = UI.Button("__BtnIncreaseTeam");
		// This is the rect that DoMove slides vertically to scroll the list.
		_content = UguiExtension.Find<RectTransform>(transform, "Scroll View/Viewport/Content", true);

		InitButtons();
		InitEvents();
	}

	public virtual void OnShow(int buildingPos)
	{
		// For position 28, DoShow runs only inside the callback of the material data refresh.
		if (buildingPos == 28)
		{
			Uinfo.Instance.Produce.Mat.Refresh(() =>
			{
			    DoShow(buildingPos);
			});
		}
		else
		{
			DoShow(buildingPos);
		}
	}

	public virtual void OnShow(int buildingPos, int tab, Action callback)
	{
		// Only tab 3 triggers a refresh, so the callback runs only for that tab and is never
		// invoked for any other tab.
		if (tab == 3)
		{
			Uinfo.Instance.Produce.Mat.Refresh(() =>
			{
				if (callback != null)
				{
					callback();
				}
			});
		}
	}

	private void DoShow(int buildingPos)
	{
		_produce = Uinfo.Instance.Produce.GetProduceTeam(buildingPos);
		_buildingPos = buildingPos;

		// Both lists are cleared first so that repeated shows rebuild the rows instead of
		// duplicating them.
		_listViewSolider.Clear();
		_listViewMat.Clear();

		RefreshTeamNum();

		int busyNum = _produce.Infos.Count;
		// For example, 4 teams in total with 1 in production gives busyNum 1 and freeNum 3.
		int freeNum = _produce.GetTotalTeamNum() - _produce.Infos.Count;
		List<P_ProduceItem> infos = _produce.Infos;

		
		// Row order is: busy rows, one Use row if any slot is free, freeNum-1 Free rows, then an
		// Extend row while more teams can be bought. With total 4, busy 1 and the limit not
		// reached, that gives 1+1+2+1 = 5 rows. A position that is neither a robot team nor 28
		// gets no rows at all.
		if (Uinfo.Instance.Produce.IsRobotProduceTeam(buildingPos))
		{
			for (int i = 0; i < busyNum; ++i)
			{
				AddBusyTeam(infos[i]);
			}

			if (freeNum > 0)
			{
				AddUseTeam(buildingPos);
			}

			// The loop runs freeNum-1 times because the first free slot has already been shown as
			// the Use row; when freeNum is 0 the loop does not run.
			for (int j = 0; j < freeNum - 1; j++)
			{
				AddFreeTeam(_buildingPos);
			}

			if (_produce.AddedProduceListNum < _produce.MaxIncreasedTeamNum)
			{
				AddExtendTeam(_buildingPos);
			}
		}


		else if (buildingPos == 28)
		{
			for (int i = 0; i < busyNum; ++i)
			{
				AddBusyTeam(infos[i]);
			}


			if (freeNum > 0)
			{
				AddUseTeam(buildingPos);
			}

			for (int j = 0; j < freeNum - 1; j++)
			{
				AddFreeTeam(buildingPos);
			}

			// Position 28 checks against the workshop limit, MaxWorkShopIncreasedTeamNum, instead
			// of MaxIncreasedTeamNum.
			if (_produce.AddedProduceListNum < _produce.MaxWorkShopIncreasedTeamNum)
			{
				AddExtendTeam(_buildingPos);
			}
		}


	}
	private void AddBusyTeam(P_ProduceItem info)
	{
		// Positions 21 to 23 go to the soldier list; every other position goes to the material
		// list.
		if (info.building_pos >= 21 && info.building_pos <= 23)
		{
			_soldierProduceListItem _item = _listViewSolider.AddItem<_soldierProduceListItem>();
			_item.Refresh(_produce, info);
		}
		else
		{
	        _MatProduceItem _item = _listViewMat.AddItem<_MatProduceItem>();
	        _item.Refresh(_produce, info);
		}
	}

	private void AddFreeTeam(int pos)
	{
		if (pos >= 21 && pos <= 23)
		{
			_soldierProduceListItem _item = _listViewSolider.AddItem<_soldierProduceListItem>();
			_item.Refresh(_produce, CreateFreeProduceItem(pos));
		}
		else
		{

	        _MatProduceItem _item = _listViewMat.AddItem<_MatProduceItem>();
	        _item.Refresh(_produce, CreateFreeProduceItem(pos));
		}
	}

	private void AddExtendTeam(int pos)
	{
		if (pos >= 21 && pos <= 23)
		{
			_soldierProduceListItem _item = _listViewSolider.AddItem<_soldierProduceListItem>();
			_item.Refresh(_produce, CreateExtendProduceItem(pos));
		}
		else
		{

	        _MatProduceItem _item = _listViewMat.AddItem<_MatProduceItem>();
	        _item.Refresh(_produce, CreateExtendProduceItem(pos));
		}
	}

	private void AddUseTeam(int pos)
	{
		if (pos >= 21 && pos <= 23)
		{
			_soldierProduceListItem _item = _listViewSolider.AddItem<_soldierProduceListItem>();
			_item.Refresh(_produce, CreateEUseProduceItem(pos));
		}
		else
		{

	        _MatProduceItem _item = _listViewMat.AddItem<_MatProduceItem>();
	        _item.Refresh(_produce, CreateEUseProduceItem(pos));
		}
	}


	/// <summary>
	/// 获取空闲队列数
	/// </summary>
	public int GetFreeTeamNum()
	{
		return _produce.GetFreeTeamNum();
	}

	/// <summary>
	/// 刷新队列数量显示、空闲按钮显示
	/// </summary>
	private void RefreshTeamNum()
	{
		// Subclasses return false from CanIncreaseProduceTeam to skip updating the count labels.
		if (!CanIncreaseProduceTeam())
		{
			return;
		}

		if (_textFreeTeamNum == null)
		{
			return;
		}


		int busyNum = _produce.GetBusyTeamNum();
		int freeNum = _produce.GetFreeTeamNum();
		_textBusyTeamNum.text = "" + busyNum;
		_textFreeTeamNum.text = "" + freeNum;
	}

	/// <summary>
	/// 需不需要处理
	/// </summary>
	private bool NeedHandle(ProduceType type, int buildingPos)
	{
		// While the tab is hidden, events are dropped; the list is rebuilt from _produce on the
		// next show.
		if (!gameObject.activeSelf)
		{
			return false;
		}

		if (_produce == null)
		{
			return false;
		}
		// A buildingPos of 0 matches any position of this production type.
		return type == _produce.Type && ((buildingPos == 0) || (buildingPos == _buildingPos));
	}

	private void InitEvents()
	{
		EventCenter.Instance.ProduceStart.AddListener((ProduceType type, P_ProduceItem data) =>
		{
			if (!NeedHandle(type, data.building_pos))	// 此类对装备生产和兵种生产s都会侦听，需要过滤
			{
			    return;
			}
			RefreshTeamNum();
			OnProduceStart(data);
		});

		EventCenter.Instance.ProduceTimeUpdate.AddListener((ProduceType type, P_ProduceItem data) =>
		{
			if (!NeedHandle(type, data.building_pos))	// 此类对装备生产和兵种生产s都会侦听，需要过滤
			{
			    return;
			}
			// FindItem is called with mustExiest true, so it throws if no row carries this team
			// id.
			ProduceListItem item = FindItem(data);
			item.Refresh(_produce, data);
		});


		EventCenter.Instance.ProduceFinish.AddListener((ProduceType type, P_ProduceItem data) =>
		{
			if (!NeedHandle(type, data.building_pos))	// 此类对装备生产和兵种生产s都会侦听，需要过滤
			{
			    return;
			}

			OnProduceFinish(data);
		});


		EventCenter.Instance.Harvest.AddListener((ProduceType type, P_ProduceItem data) =>
		{
			if (!NeedHandle(type, data.building_pos))	// 此类对装备生产和兵种生产s都会侦听，需要过滤
			{
			    return;
			}

			OnHarvest(data);
		});

		EventCenter.Instance.ProduceCancel.AddListener((ProduceType type, P_ProduceItem data) =>
		{
			if (!NeedHandle(type, data.building_pos))	// 此类对装备生产和兵种生产s都会侦听，需要过滤
			{
			    return;
			}

			OnCancel(data);
		});
	}

	/// <summary>
	/// 生产完成
	/// </summary>
	protected virtual void OnProduceFinish(P_ProduceItem data)
	{
		ProduceListItem item = FindItem(data);
		item.Refresh(_produce, data);
	}

	/// <summary>
	/// 重写后，方法需调用RefreshTeamNum
	/// </summary>
	protected virtual void OnProduceStart(P_ProduceItem data)
	{
		// The row is allowed to be missing here, because the team may not yet be shown under its
		// id. If a row does exist, it must be in the Wait state, otherwise an exception is thrown.
		ProduceListItem item = FindItem(data, false);
		if (item != null && item.GetProduceState() != ProduceState.Wait)
		{
			throw new Exception(string.Format("The produceItem state should be Wait, type={0}, id={1}",
				_produce.Type, data.id));
		}

		// 沒找到就找新加的
		if (item == null)
		{
			// The fallback order is the first Free row, then the Use row. FindUseItem switches the
			// Use row to Free before returning it.
			item = FindFirstFreeItem(data);
		}

		// 还没找到，就找聘用
		if (item == null)
		{
			item = FindUseItem(data);
		}

		if (item == null)
		{
			throw new Exception(string.Format("Can't find the produceItem, type={0}, id={1}",
				_produce.Type, data.id));
		}
		item.Refresh(_produce, data);
	}

	protected void RemoveExtentItem()
	{

	}

	/// <summary>
	/// 生产完成收取物品
	/// 重写后，方法需调用RefreshTeamNum
	/// </summary>
	protected virtual void OnHarvest(P_ProduceItem data)
	{
		// The finished row is removed and a new Free row is appended at the end of the list, not
		// put in the removed row's place.
		RefreshTeamNum();
		ProduceListItem item = FindItem(data);
		if (data.building_pos == 28)
		{
	        _listViewMat.RemoveItem(item);
		}
		else
		{
			_listViewSolider.RemoveItem(item);
		}

		AddFreeTeam(data.building_pos);
	}

	protected virtual void OnCancel(P_ProduceItem data)
	{
		// Handles a cancel the same way as a harvest: update the counts, remove the row, and
		// append a Free row.
		RefreshTeamNum();
		ProduceListItem item = FindItem(data);
		if (data.building_pos == 28)
		{
	        _listViewMat.RemoveItem(item);
		}
		else
		{
			_listViewSolider.RemoveItem(item);
		}

		AddFreeTeam(data.building_pos);
	}

	private P_ProduceItem CreateFreeProduceItem(int pos)
	{
		P_ProduceItem item = new P_ProduceItem();
		item.used = ProduceState.Free;
		item.building_pos = pos;
		return item;
	}

	private P_ProduceItem CreateExtendProduceItem(int pos)
	{
		P_ProduceItem item = new P_ProduceItem();
		item.used = ProduceState.Extend;
		item.building_pos = pos;

		return item;
	}

	private P_ProduceItem CreateEUseProduceItem(int pos)
	{
		P_ProduceItem item = new P_ProduceItem();
		item.used = ProduceState.Use;
		item.building_pos = pos;
		return item;
	}

	private void InitButtons()
	{
		if (_buttonIncreaseTeam == null)
		{
			return;
		}

		_buttonIncreaseTeam.onClick.AddListener(() =>
		{
			// This check uses MaxIncreasedTeamNum for every building position.
			if (_produce.AddedProduceListNum >= _produce.MaxIncreasedTeamNum)
			{
				MessageManager.Show(Lang.Get("当前没有空闲队列"));
				return;
			}

			string desp = string.Format(Lang.Get("是否花费{0}氪晶购买一个生产队列?"),
							_produce.GetIncreaseTeamPrice());
			string teamTipStr = Lang.Get("生产队列+1");
			if (Cfg.Building.IsRobotFactory(_buildingPos))
			{
				desp = string.Format(Lang.Get("是否花费{0}氪晶购买一个征兵队列?"),
									_produce.GetIncreaseTeamPrice());
				teamTipStr = Lang.Get("征兵队列+1");
			}
			_AlertYesNo alert = Alert.YesNo(desp);

			alert.SetYesCallback(delegate()
			{
				// The alert closes whether or not the gold check passes. The team is added only
				// when it passes, and OnTeamIncreased runs in the IncreaseTeam callback.
				if (new ItemGold(_produce.GetIncreaseTeamPrice()).CheckWithFalseHandle(null))
				{
					alert.Close();

					_produce.IncreaseTeam(() =>
					{
						OnTeamIncreased();
						MessageManager.Show(teamTipStr);
					});
				}
				else
				{
					alert.Close();
				}
			});

		});
	}

	// 方法需要重写
	protected virtual ProduceListItem FindItem(P_ProduceItem data, bool mustExiest = true)
	{
		// This initial value is always replaced by one of the two branches below.
		List<ListItem> _list = _listViewMat._listItems;

		if (data.building_pos == 28)
		{
			_list = _listViewMat._listItems;
		}
		else
        {
            _list = _listViewSolider._listItems;
	    }
			
		// Returns the first row whose GetTeamId equals data.id.
		var item = _list.Cast<ProduceListItem>().FirstOrDefault((info) => info.GetTeamId() == data.id);
		if (mustExiest && item == null)
		{
			throw new Exception(string.Format("Can't find the produce team item, type={0}, id={1}",
				_produce.Type, data.id));
		}
		return item;
	}

	// 方法需要重写
	protected virtual ProduceListItem FindFirstFreeItem(P_ProduceItem data)
	{
        List<ListItem> _list = _listViewMat._listItems;

        if (data.building_pos == 28)
        {
            _list = _listViewMat._listItems;
        }
        else
        {
            _list = _listViewSolider._listItems;
        }

    	for (int i = 0; i < _list.Count; i++)
		{
			ProduceListItem item = (ProduceListItem)_list[i];

			if (item.IsFree())
			{
				return item;
			}
		}
		return null;
	}

	// 方法需要重写
	protected virtual ProduceListItem FindUseItem(P_ProduceItem data)
	{
		List<ListItem> _list = _listViewMat._listItems;

		if (data.building_pos == 28)
		{
			_list = _listViewMat._listItems;
		}
        else
        {
            _list = _listViewSolider._listItems;
        }

		for (int i = 0; i < _list.Count; i++)
		{
			ProduceListItem item = (ProduceListItem)_list[i];
			if (item.IsUse())
			{
				// The Use row is turned into a Free row and redrawn before OnProduceStart
				// refreshes it with the new team data.
				item._info.used = ProduceState.Free;
				item.DoRefresh();
				return item;
			}
		}
		return null;
	}

	protected virtual bool CanIncreaseProduceTeam()
	{
		return true;
	}

	protected void MoveToCenter(int buildingPos)
	{
		// When no soldier can be employed at this position, the material list is scrolled to the
		// top and no content move happens.
		if (!Uinfo.Instance.Soldier.CanEmploySoilder(buildingPos))
		{
			_listViewMat.ScrollRect.verticalNormalizedPosition = 1;
			return;
		}

		float move = 0f;

		_listViewSolider.ScrollRect.StopMovement();

		int busyNum = _produce.GetBusyTeamNum();
		int freeNum = _produce.GetFreeTeamNum();
		// extendNum is 1 while another team can still be bought, which accounts for the Extend
		// row.
		int extendNum = _produce.AddedProduceListNum < _produce.MaxIncreasedTeamNum ? 1 : 0;

        // 显示下一个生产
		if (busyNum >= 3)
		{
			if (freeNum == 0)
			{
				StartCoroutine(DoMove(0, 0.3f));
				return;
			}
			else if (freeNum + extendNum > 2)
			{
				move = (busyNum - 2) * this._cardHeight;
			}
			else if (freeNum + extendNum > 0)
			{
				move = (busyNum + freeNum + extendNum - 5) * this._cardHeight;
			}
		}

        // 有完成的
		if (_produce.HasFinishedTeam())
		{
			// A finished team overrides the computed offset and scrolls back to 0 over a shorter
			// tween.
			StartCoroutine(DoMove(0, 0.1f));
		}
		else
		{
			StartCoroutine(DoMove(move, 0.3f));
		}
	}

	IEnumerator DoMove(float move, float time)
	{
		// Waits 0.1 s, then uses DOTween to move the content's local Y to move over time seconds.
		yield return new WaitForSeconds(0.1f);
		_content.DOLocalMoveY(move, time);
	}

	public virtual void OnTeamIncreased()
	{
		// Updates the count labels and appends one Free row at the end of the current list.
		RefreshTeamNum();
		AddFreeTeam(_buildingPos);
	}
}
