/*
 * Quick resource tab with a collect button and three _QuickItemRefresh slots attached to its child
 * objects. Init assigns the item ids to the slots in order and refreshes each, so it needs Awake
 * to have created them. The collect button calls _BuildingManager.OpenBuilding(10, 1).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _QuickResTab : TabViewBase
{
	Button 					_btnCollectRes;
	_QuickItemRefresh[]		_quickItemRefresh;

    public override void Awake()
    {
        base.Awake();
        _btnCollectRes = transform.Find<Button>("01/Btn_collect", true);

        _quickItemRefresh = new _QuickItemRefresh[3];
        for (int i = 0; i < _quickItemRefresh.Length; i++)
        {
            // Child names are "0" + (i + 2), so slots 0, 1 and 2 attach to "02", "03" and "04".
            var newItem = transform.Find<Transform>("0" + (i + 2), true).gameObject
                                   .AddBehaviour<_QuickItemRefresh>();
            _quickItemRefresh[i] = newItem;
        }
    }

    public void Init(int id1, int id2, int id3)
    {
        _quickItemRefresh[0].itemid = id1;
        _quickItemRefresh[1].itemid = id2;
        _quickItemRefresh[2].itemid = id3;
        for (int i = 0; i < _quickItemRefresh.Length; i++)
        {
		
            _quickItemRefresh[i].Refresh();
        }
    }

	public override void OnCreate(){
		base.OnCreate();
		_btnCollectRes.onClick.AddListener(GoCollectRes);
	}
	
	public override void OnShow(){}
	
	public override void OnClose(){}

    #region 采集

    void GoCollectRes()
    {
        _BuildingManager.Instance.OpenBuilding(10, 1);
    }
    #endregion
}
