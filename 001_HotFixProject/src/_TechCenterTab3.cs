/*
 * Shows the full technology tree as a grid four items wide, with a tip panel that opens on item
 * clicks. OnCreate adds one tree item per base technology and refreshes the matching item when
 * research starts. OnShow refreshes every item and sizes the content area from the number of rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 科技树
/// </summary>
public class _TechCenterTab3 : TabViewBase
{
	/// <summary>
	/// Height of one grid row, used to size the content area.
	/// </summary>
	const int SpacingY = 222;
	ListView _listView;
	_TechTips _tip;
	RectTransform MainContent;

	public override void Awake()
	{
		base.Awake();

		ObjectGroup group = ObjectGroup.AddOrGet(gameObject);

		ScrollRect scroll = transform.Find<ScrollRect>("Main", true);
		RectTransform content = transform.Find<RectTransform>("Main/Viewport/ContentAll/Content", true);
		_listView = ListView.Create<_TechTreeItem>(scroll, content, null);

		_tip = new _TechTips(group.Transform("Tips"));
			
		MainContent = group.Get<RectTransform>("ContentAll");
	}

	public override void OnCreate()
	{
		List<cfg_tech> techs = Tech.GetAllBaseTech();
		for (int i = 0; i < techs.Count; i++)
		{
			_TechTreeItem item = _listView.AddItem<_TechTreeItem>();
			// Row and column are 1-based. For example, i = 5 lands in row 2, column 2.
			item.Init(this, techs[i], i / 4 + 1, i % 4 + 1);
		}

		EventCenter.Instance.ProduceStart.AddListener((type, item) =>//开始生产
			{
				if (type == ProduceType.Tech)
				{
					int techId = item.pid;
					int techType = Cfg.Tech.GetTechType(techId);
					_TechTreeItem treeItem = FindItem(techType);
					treeItem.Refresh();
				}
			});
	}

	public override void OnShow()
	{
		List<ListItem> items = _listView._listItems;
		_TechTreeItem item;
		for (int i = 0; i < items.Count; i++)
		{
			item = items[i] as _TechTreeItem;
			if (item != null)
			{
				item.Refresh();

			}
		}

		// Rows are computed as Count / 4 + 1, plus one more for a partial row. For example, 10
		// items give 2 + 1 + 1 = 4 rows, or a height of 888.
		int line = items.Count / 4 + 1 + (items.Count % 4 == 0 ? 0 : 1);

		MainContent.sizeDelta = new Vector2(0, SpacingY * line);
	}

	/// <summary>
	/// Linear search by technology type; returns null when no item matches.
	/// </summary>
	_TechTreeItem FindItem(int techType)
	{
		List<ListItem> items = _listView._listItems;
		for (int i = 0; i < items.Count; i++)
		{
			_TechTreeItem item = (_TechTreeItem)items[i];
			if (item.Ttype == techType)
			{
				return item;
			}
		}
		return null;
	}

	public void OnClickItem(_TechTreeItem item)
	{
		_tip.Show(item);
	}
}
