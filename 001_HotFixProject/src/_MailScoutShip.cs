/*
 * Shows a scout report's main or harbour guard ships as up to three fleet rows, then resizes
 * itself. SortShipTeam splits the ships into three reused lists by team_id. It uses the shared
 * dicTeam dictionary: for main ships it records each ship's team, and for the other kind it reads
 * the team back. Each non-empty list becomes one _MailShipGroup row. OnCreateMono must run before
 * RefreshShipList, because it creates the list view and the three lists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;



public class _MailScoutShip : MonoClass
{


    private int _marginTop = 153;
    private int _marginBottom = 62;
    private RectTransform _content;
    private GameObject _shipNote;
    private Text _textTitle;
    private RectTransform _thisRect;
    private ListView _listView;
    private List<P_MailShipInfo> _shipList1;
    private List<P_MailShipInfo> _shipList2;
    private List<P_MailShipInfo> _shipList3;
    private int _listCount;
    /// <summary>
    /// This dictionary belongs to the caller and is filled or read in SortShipTeam, so the
    /// main-ship call has to come before the other call.
    /// </summary>
    private Dictionary<int, int> _dicTeam;



    public _MailScoutShip(Transform trans)
            : base(trans)
    {
        _content = transform.Find<RectTransform>("Content");
        _textTitle = transform.Find<Text>("Title");
        _shipNote = transform.Find<Transform>("Obj_note").gameObject;
        _thisRect = transform.GetComponent<RectTransform>();
    }

    public override void OnCreateMono()
    {
        _listView = ListView.Create<_MailShipGroup>(null, _content, null);
        _shipList1 = new List<P_MailShipInfo>(6);
        _shipList2 = new List<P_MailShipInfo>(6);
        _shipList3 = new List<P_MailShipInfo>(6);
    }

    public void RefreshShipList(List<P_MailShipInfo> ship, int mainShip, Dictionary<int, int> dicTeam)
    {
        // The row counter is reset because it sets the panel height at the end.
        _listCount = 0;
        _listView.Clear();
        _dicTeam = dicTeam;
        if (mainShip == 1)
        {
            _textTitle.text = Lang.Get("主力战舰");
        }
        else
        {
            _textTitle.text = Lang.Get("军港守卫战舰");
        }

        // An empty list shows the note and hides the content. The height then falls back to 153 +
        // 62 = 215.
        if (ship.Count == 0)
        {
            _shipNote.SetActive(true);
            _content.gameObject.SetActive(false);
        }
        else
        {
            _shipNote.SetActive(false);
            _content.gameObject.SetActive(true);
            SortShipTeam(ship, mainShip);

            //根据编队里战舰数量，生成对应的行数
            if (_shipList1.Count != 0)
            {
                var item1 = _listView.AddItem<_MailShipGroup>();
                item1.RefreshShipInfo(_shipList1, 1, mainShip);
                _listCount++;
            }
            if (_shipList2.Count != 0)
            {
                var item2 = _listView.AddItem<_MailShipGroup>();
                item2.RefreshShipInfo(_shipList2, 2, mainShip);
                _listCount++;
            }
            if (_shipList3.Count != 0)
            {
                var item3 = _listView.AddItem<_MailShipGroup>();
                item3.RefreshShipInfo(_shipList3, 3, mainShip);
                _listCount++;
            }
        }
        // Each row adds 300. For example, two non-empty teams give 153 + 62 + 600 = 815.
        _thisRect.sizeDelta = new Vector2(_thisRect.sizeDelta.x, _marginTop + _marginBottom + _listCount * 300);
    }

    //根据队伍id区分战舰
    public void SortShipTeam(List<P_MailShipInfo> ships, int mainShip)
    {
        // The three lists are cleared first because they are reused across refreshes.
        _shipList1.Clear();
        _shipList2.Clear();
        _shipList3.Clear();

        for (int i = 0; i < ships.Count; i++)
        {
            if (mainShip == 1) //主力舰队里没有team_id,设为队伍 1、2、3
            {
                // Dictionary.Add throws if the same ship_id is already present, so dicTeam must
                // not already hold these ids when the main ships are processed.
                _dicTeam.Add(ships[i].ship_id, ships[i].team_id);
            }
            else//军港舰队team_id 设为 0
            {
                // The ship's team_id is overwritten from the dictionary. When the id is absent,
                // TryGetValue writes 0, so that ship matches no case below and is left out.
                _dicTeam.TryGetValue(ships[i].ship_id, out ships[i].team_id);
            }

            // Any team_id other than 1, 2 or 3 is dropped.
            switch (ships[i].team_id)
            {
                case 1:
                    _shipList1.Add(ships[i]);
                    break;
                case 2:
                    _shipList2.Add(ships[i]);
                    break;
                case 3:
                    _shipList3.Add(ships[i]);
                    break;
            }
        }
        _shipList1.Sort(Compare);
        _shipList2.Sort(Compare);
        _shipList3.Sort(Compare);
    }

    //排序
    private int Compare(P_MailShipInfo a, P_MailShipInfo b)
    {
        // This gives the same order as the defender comparer. Weight 2 goes last, two weight-2
        // ships subtract to 0, and the rest are ordered ascending. For example, weights 2, 5, 1
        // sort to 1, 5, 2.
        int weightA = Cfg.Ship.GetPlayerShipData(a.ship_id).battle_weight;
        int weightB = Cfg.Ship.GetPlayerShipData(b.ship_id).battle_weight;
        if (weightA == 2 && weightB != 2)
        {
            return 1;
        }
        else if (weightB == 2 && weightA != 2)
        {
            return -1;
        }
        else
            return weightA - weightB;
    }



}
