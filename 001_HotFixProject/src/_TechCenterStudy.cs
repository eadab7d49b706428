/*
 * Lists the unlocked technologies that can be started, ordered by priority, and switches to a
 * placeholder page when none qualify. OnCreate hooks the start and harvest events for tech
 * production so the list rebuilds itself whenever research begins or is collected.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 研究
/// </summary>
public class _TechCenterStudy
{
	public Transform transform { get; private set; }
	ListView _listView;
	GameObject _freePage;

	public _TechCenterStudy(Transform trans)
	{
		transform = trans;
		ScrollRect scroll = transform.Find<ScrollRect>("Scroll View", true);
		RectTransform content = transform.Find<RectTransform>("Scroll View/Viewport/Content", true);
		_listView = ListView.Create<_TechListItem>(scroll, content, null);
		_freePage = transform.Find("Free_page").gameObject;
	}

	public void OnCreate()
	{
		EventCenter.Instance.ProduceStart.AddListener((type, data) =>//开始生产
			{
				if (type == ProduceType.Tech)
				{
					MessageManager.Show(Lang.Get("开始研究{0} Lv.{1}，请耐心等待"), Cfg.Tech.GetTechName(data.pid), Cfg.Tech.GetTechLv(data.pid).ToString());
					// Rebuild so the technology that just started drops out of the list.
					OnShow();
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

	public void OnShow()
	{
		_listView.Clear();

		var techs = Uinfo.Instance.Tech.GetAllUnlockTech();

		techs = Uinfo.Instance.Tech.SetPriorOrder(techs);

		// Sort by order, then by the secondary key. OrderBy is stable, so ties on both keys keep
		// the order from SetPriorOrder.
		techs = techs.OrderBy(tech => tech.order).ThenBy(tech => Uinfo.Instance.Tech.GetSecondKey(tech.tid, tech.order)).ToList();
			
		int num = 0;
		for (int i = 0; i < techs.Count; i++)
		{
			cfg_tech tech = techs[i];
			// Only technologies for which IsNotFree is false are listed. num counts them so the
			// placeholder can be shown when none pass.
			if (!Uinfo.Instance.Produce.Tech.IsNotFree(tech.tid))
			{
				num++;
				_TechListItem item = _listView.AddItem<_TechListItem>();
				item.Refresh(tech);
			}
		}

		if (num == 0)
		{
			_freePage.SetActive(true);
		}
		else
		{
			_freePage.SetActive(false);
		}
	}
}
