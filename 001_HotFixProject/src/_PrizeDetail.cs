/*
 * Keeps one _PrizeItemDetail per Transform, so repeated Create calls for the same icon reuse one
 * wrapper and one click listener. The wrapper's Refresh overloads store either a display item or a
 * name/quality/description triple. A click on the transform's Button opens the radar detail or the
 * item tip at the transform's position, depending on the last Refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PrzDetail
{
	/// <summary>
	/// Entries are never removed here; 20 is only the initial capacity.
	/// </summary>
	public static Dictionary<Transform, _PrizeItemDetail> dict = new Dictionary<Transform, _PrizeItemDetail>(20);
	public static _PrizeItemDetail Create(Transform trans)
	{
		if (!dict.ContainsKey(trans))
		{
			dict.Add(trans, new _PrizeItemDetail(trans));
		}
		return dict[trans];
	}
}

public class _PrizeItemDetail : MonoClass
{
	public _PrizeItemDetail(Transform trans) : base(trans)
	{
		_BtnItem = transform.GetComponent<Button>();
		Debug.Assert(_BtnItem != null, "error: can't get button from this transform");
		// Fields are read at click time, so later Refresh calls change what the same listener
		// shows.
		_BtnItem.onClick.AddListener(() =>
			{
				if (_isRadar)
				{
					DialogManager.Show<_D_RadarDetail>().OnShow(_itemShow, transform.position);
				}
				else
				{
					DialogManager.Show<_D_ItemTip>().OnShow(_name, _qua, _desc, transform.position);
				}
			}
		);
	}
		
	#region 变量
	//上面图标对应的Button组合UI元素.
	private Button 				_BtnItem;

	private int 				type;

    #endregion

    public void Refresh(int itemid, int count, int extraInfo = -1)
    {
        IItemForShow itemShow = ItemHelper.CreateItemForShow(itemid, count, extraInfo);
        Refresh(itemShow);
    }

    public void Refresh(string name, int qua, string desc)
    {
        // Clearing _isRadar makes clicks open the item tip; _itemShow keeps its earlier value.
        this._isRadar = false;
        this._name = name;
        this._qua = qua;
        this._desc = desc;
    }

    public void Refresh(IItemForShow itemShow)
    {
        // Radar items open the radar detail dialog; every other IItemForShow opens the item tip.
        this._isRadar = itemShow is ItemRadarShow;
        this._itemShow = itemShow;
        this._name = itemShow.GetName();
        this._desc = itemShow.GetDesc();
        this._qua = itemShow.GetQua();
    }

    public override void OnCreateMono()
    {
    }

	#region 自定义私有方法 (ctrl + K + H)
    bool _isRadar;
    string _name;
    int _qua = 1;
    string _desc;

    IItemForShow _itemShow;

	#endregion
}
