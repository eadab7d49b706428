/*
 * Manages one row of the stage list. OnCreate prepares an empty column-to-item map, Init fills it
 * with blank items for the configured columns, and SetStageItem fills or blanks one column. Clear
 * resets the row for reuse and returns the lowest or highest active stage mid. Items whose Init is
 * false are recycled under new columns before new copies of the StageItem template are made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class _StageItem_Row : ListItem
{
	public int RowId { get; private set; }
	private readonly List<int> _activeRebel = new List<int>();
	private Dictionary<int, _Stages_StageItem> _items;

	public readonly Vector2 normalSize = new Vector2(750, 184);
	public readonly Vector2 bigSize = new Vector2(750, 430);
	private GameObject _chapterTitle;
	private GameObject _stageItem;
	private Text _textChapter;
	
	private readonly Vector2 ItemOriginPos = new Vector2(-290, -92);
	private readonly int WidthInterval = 145;

	public _StageItem_Row Init(int row)
	{
		transform.gameObject.SetActive(true);
		// 首次设置该行时，按配置先生成空节点
		if (RowId == 0 && Cfg.Rebel.RebelRows.ContainsKey(row))
		{
			var columns = Cfg.Rebel.RebelRows[row];
			foreach (var column in columns)
				SetStageItem(column, null, null);
		}
		RowId = row;
		return this;
	}
	
	public _StageItem_Row Init(int row, string constellationKey)
	{
		// A non-null key adds the chapter title and grows the row from 184 to 430 high; Clear
		// undoes both.
		var ret = Init(row);
		if (constellationKey != null)
		{
			_chapterTitle.SetActive(true);
			_textChapter.text = Lang.Get(constellationKey);
			transform.GetComponent<RectTransform>().sizeDelta = bigSize;
		}

		return ret;
	}

	// 根据列索引，获取节点
	public _Stages_StageItem GetStageItem(int column)
	{
		if (!_items.ContainsKey(column)) 
			return null;
		return _items[column];
	}

	// 设置节点信息，包含数据初始化及界面刷新
	public void SetStageItem(int column, cfg_rebel_dungeon data, P_Rebel_state state = null)
	{
		if (!_items.ContainsKey(column))
			GetOrCreateItem(column);
		
		// 本关未解锁时，数据传入为空
		if (data == null || state == null) 
		{
			_items[column].SetEmpty();
			return;
		}
		
		// 添加进活跃列表
		if (!_activeRebel.Contains(column) || !_items[column].Init)
			_activeRebel.Add(column);
		
		// 节点信息设置
		_items[column].SetInfo(data, state);
	}
	
	/// <summary>
	/// Takes the first item whose Init is false and moves it to the new key; otherwise instantiates
	/// the template.
	/// </summary>
	private void GetOrCreateItem(int column)
	{
		var itemKey = 0;
		_Stages_StageItem item = null;
		foreach (var r in _items)
		{
			if (r.Value.Init)
				continue;
			itemKey = r.Key;
			item = r.Value;
			break;
		}

		if (item != null)
		{
			_items.Remove(itemKey);
			_items.Add(column, item);
		}
		else
		{
			item = new _Stages_StageItem();
			var itemObj = Object.Instantiate(_stageItem, transform);
			item.OnCreate(itemObj.transform);
			_items.Add(column, item);
		}

		// x is -290 + 145 * (column - 1), so column 1 sits at -290, column 3 at 0 and column 5 at
		// 290.
		item.transform.localPosition = ItemOriginPos + Vector2.right * WidthInterval * (column - 1);
	}

	public void UpdateUI()
	{
		foreach (var item in _items.Values)
		{
			if (item.Init)
				item.RefreshUI();
		}
	}

	public int Clear(bool returnMax = false)
	{
		var mid = GetActiveMidAndClear(returnMax);
		RowId = 0;
		_chapterTitle.SetActive(false);
		_textChapter.text = "";
		transform.GetComponent<RectTransform>().sizeDelta = normalSize;
		return mid;
	}

	private int GetActiveMidAndClear(bool returnMax)
	{
		// The start values 0 and 10000 are returned unchanged when no column is active. Active
		// mids 7, 8 and 9 give 7, or 9 with returnMax.
		var ret = returnMax ? 0 : 10000;
		for (var i = 0; i < _activeRebel.Count; i++)
		{
			var item = _items[_activeRebel[i]];
			if (item == null) continue;
			if (returnMax && item._info.mid > ret)
				ret = item._info.mid;
			else if (!returnMax && item._info.mid < ret)
				ret = item._info.mid;

			item.SetClear();
		}
		
		_activeRebel.Clear();

		return ret;
	}

	/// <summary>
	/// Must run before Init, which uses _items.
	/// </summary>
	public override void OnCreate()
	{
		_chapterTitle = Find<Transform>("StagesTitle").gameObject;
		_stageItem = Find<Transform>("StageItem").gameObject;
		_textChapter = Find<Text>("StagesTitle/Text");
		_items = new Dictionary<int, _Stages_StageItem>();
	}
	
	private T Find<T>(string path) where T : Object
	{
		return transform.Find<T>(path, true);
	}
}
