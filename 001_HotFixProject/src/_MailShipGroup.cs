/*
 * A list row for one fleet with six fixed ship slots. OnCreate wraps each slot in a
 * _MailScoutShipItem. RefreshShipInfo sets the fleet label from the team number and hides every
 * slot. It then asks Cfg.Ship.SortOrder for a slot number for each ship, based on its battle
 * weights, and shows and fills only the slots it assigns.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 邮件战舰一行的类
/// </summary>
public class _MailShipGroup : ListItem
{
    private Text _shipGroup;
    private _MailScoutShipItem[] _ships;
    private List<int> _shipWeight;
    public override void OnCreate()
    {
        _shipGroup = transform.Find<Text>("Airship/Title/_txtIndexTitle");
        _ships = new _MailScoutShipItem[]
        {
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (0)")),
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (1)")),
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (2)")),
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (3)")),
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (4)")),
            new _MailScoutShipItem(transform.Find("Airship/_shipItemRoot/_shipItem (5)")),
        };
        _shipWeight = new List<int>(6);
    }

    public void RefreshShipInfo(List<P_MailShipInfo> shipInfo, int team, int shipType)
    {
        // Only six slots exist, so a longer list throws instead of overflowing the slot array.
        if (shipInfo.Count > 6)
            throw new Exception("a team ship count shouldn't > 6 teamid=" + team);

        // Team 0 gets its own label, teams 1–3 get fleet labels, and any other value leaves the
        // title blank.
        switch (team)
        {
            case 0:
                _shipGroup.text = Lang.Get("神盾局战舰");
                break;
            case 1:
                _shipGroup.text = Lang.Get("第一舰队");
                break;
            case 2:
                _shipGroup.text = Lang.Get("第二舰队");
                break;
            case 3:
                _shipGroup.text = Lang.Get("第三舰队");
                break;
            default:
                _shipGroup.text = string.Empty;
                break;
        }
        
       

        // Every slot is hidden first, so slots filled by an earlier refresh do not stay visible.
        for (int i = 0; i < _ships.Length; i++)
        {
            _ships[i].SetVisible(false);
        }

        // The weight list is reused and is rebuilt in the same order as shipInfo.
        _shipWeight.Clear();
        for (int i = 0; i < shipInfo.Count; i++)
        {
            int battle_weights = Cfg.Ship.GetPlayerShipData(shipInfo[i].ship_id).battle_weight;
            _shipWeight.Add(battle_weights);
        }
        // The code treats rank[i] as the 1-based slot for shipInfo[i], with 0 meaning the ship
        // gets no slot.
        int[] rank = Cfg.Ship.SortOrder(_shipWeight);

        for (int i = 0; i < rank.Length; i++)
        {
            //位置不为 no.0 => 有战舰
            if (rank[i] != 0)
            {
                // The slot is rank minus 1. For example, rank 3 fills _shipItem (2).
                _ships[rank[i] - 1].SetVisible(true);
                _ships[rank[i] - 1].RefreshShipInfo(shipInfo[i]);
            }
        }
    }

}
