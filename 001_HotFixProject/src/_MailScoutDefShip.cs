/*
 * Lays out the defending-ships section of a scout report and resizes its own rect to fit. An
 * optional fixed group row shows the sorted defShips. A scrolling list of harbour guard items is
 * pushed down by that row's height. The panel height comes from fixed margins, the list row count
 * and the group height. When neither list has data, a note is shown instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 侦查报告,兵力界面，防守战舰
/// </summary>
public class _MailScoutDefShip : MonoClass
{
    private GameObject _shipNote;
    private ListView _listView;
    private RectTransform _thisRect;
    private Transform _listObj;
    private _MailShipGroup _defGroup;
    private RectTransform _defGroupRect;
    private float _defGroupH;
    private Vector3 _scrollPos;

    public _MailScoutDefShip(Transform trans)
            : base(trans)
    {
        _listObj = transform.Find("Scroll View");
        // The list's starting position is saved once, so each refresh offsets from it instead of
        // adding to the previous offset.
        _scrollPos = _listObj.transform.localPosition;
        _listView = ListView.Create<_MailScoutShipDefItem>(_listObj);
        _shipNote = transform.Find<Transform>("Obj_note").gameObject;
        _textTitle = transform.Find<Text>("Title");
        _thisRect = transform.GetComponent<RectTransform>();

        GameObject listItem = transform.Find("List_01").gameObject;
        _defGroup = new _MailShipGroup()
        {
            gameObject = listItem
        };
        _defGroup.OnCreate();
        _defGroupRect = listItem.GetComponent<RectTransform>();
    }

    private int refresh_time;

    /// <summary>
    /// The leading zero does not change the value: in C# this literal is decimal 96.
    /// </summary>
    private int _marginTop = 096;
    private int _marginBottom = 50;

    private Text _textTitle;
    public void RefreshShipList(List<P_ShipYardMonst> ships, List<P_MailShipInfo> defShips)
    {
        _listView.Clear();
        _textTitle.text = Lang.Get("防守战舰");
        if (defShips != null && defShips.Count != 0)
        {
            _defGroup.gameObject.SetActive(true);          
            // List.Sort reorders the caller's defShips list in place.
            defShips.Sort(Compare);
            _defGroup.RefreshShipInfo(defShips, 0, 0);
            // The group height is read after RefreshShipInfo so it reflects the filled row.
            _defGroupH = _defGroupRect.sizeDelta.y;
        }
        else
        {
            _defGroup.gameObject.SetActive(false);
            _defGroupH = 0;
            // With neither defShips nor ships, the note is shown, the list is hidden and the panel
            // is fixed at 240 high.
            if (ships == null || ships.Count == 0)
            {
                _shipNote.SetActive(true);
                //No data,show nothing
                _listObj.gameObject.SetActive(false);
                _thisRect.sizeDelta = new Vector2(_thisRect.sizeDelta.x, 240);
                return;
            }
        }

        // The list is moved down by the group height, which is 0 when the group is hidden.
        _listObj.localPosition = _scrollPos + new Vector3(0, -_defGroupH, 0);

        //No data,show nothing
        if (ships == null || ships.Count == 0)
        {
            _shipNote.SetActive(false);  //No data,show nothing.
            _listObj.gameObject.SetActive(false);
            _thisRect.sizeDelta = new Vector2(_thisRect.sizeDelta.x, _marginTop + _marginBottom  + _defGroupH);
            return;
        }

        _shipNote.SetActive(false);
        _listObj.gameObject.SetActive(true);

        for (int i = 0; i < ships.Count; i++)
        {        
            _listView.AddItem<_MailScoutShipDefItem>().Refresh(ships[i]);
        }

        // The row count is ships.Count / 4 + 1 in integer division. For example, 4 ships gives 2
        // rows, so the height is 96 + 50 + 298 + group height.
        _thisRect.sizeDelta = new Vector2(_thisRect.sizeDelta.x, _marginTop + _marginBottom + (ships.Count / 4 + 1) * 149 + _defGroupH);
    }

    //排序
    private int Compare(P_MailShipInfo a, P_MailShipInfo b)
    {
        // A weight of 2 sorts after every other weight, and two weight-2 ships compare equal.
        // Other ships are ordered by ascending weight. For example, weights 3, 2, 1 sort to 1, 3,
        // 2.
        int weightA = Cfg.Ship.GetPlayerShipData(a.ship_id).battle_weight;
        int weightB = Cfg.Ship.GetPlayerShipData(b.ship_id).battle_weight;

        if (weightA == 2)
        {
            return weightB == 2 ? 0 : 1;
        }
        else if (weightB == 2)
        {
            return -1;
        }
        else
            return weightA - weightB;
    }

}
