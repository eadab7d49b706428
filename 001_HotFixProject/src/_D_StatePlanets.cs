/*
 * Lists the planets held by the player's state. OnShow picks a motto line by the player's ustate
 * (1, 2 or 3; other values leave the text unchanged) and calls Refresh. Refresh requests
 * getStatePlanetInfo and fills rows cloned from the List_01 template into Content. Row objects are
 * kept in _itemList across refreshes: new rows are created only when a reply is longer than every
 * earlier one, existing rows are reused, and surplus rows are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;


public class _D_StatePlanets : Dialog {

    private GameObject item0;
    private List<ListItem_StatePlanet> _itemList;
    private List<P_StatePlanet> _planetList;
    private Text _textRah;
    private Transform _noneLog;

    protected override void InitRef() {
        item0 = UI.Get<Transform>("List_01").gameObject;
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        _itemList = new List<ListItem_StatePlanet>();
        _planetList = new List<P_StatePlanet>();
        _textRah = UI.Get<Text>("TextRah");
        _noneLog = UI.Get<Transform>("NoneLog");
    }

    public void OnShow() {
        switch (Uinfo.Instance.Player.Info.ustate)
        {
            case 1:
                _textRah.text = Lang.Get("舰队所至，皆为我帝国疆域");
                break;
            case 2:
                _textRah.text = Lang.Get("血与火的联邦将我们团结一致");
                break;
            case 3:
                _textRah.text = Lang.Get("亿万星光归于共和");
                break;
            default:
                break;
        }
        Refresh();
    }

    public void Refresh() {
        // The empty-state marker is hidden while the request is pending. It is shown again only if
        // the reply is an empty list.
        _noneLog.gameObject.SetActive(false);
        Rpc.Send<List<P_StatePlanet>>("getStatePlanetInfo", null, (list) => {
            _planetList = list;
            _noneLog.gameObject.SetActive(_planetList.Count <= 0);
            for (int i = 0; i < _planetList.Count; i++)
            {
                JDDebug.Dump(_planetList[i], "");
                // The pool grows only when index i has no row yet. For example, with 3 rows pooled
                // and 5 planets, rows 3 and 4 are cloned here.
                if (i >= _itemList.Count)
                {
                    var go = GameObject.Instantiate(item0);
                    _itemList.Add(new ListItem_StatePlanet());
                    go.transform.SetParent(UI.Get<Transform>("Content"),false);
                    _itemList[i].OnCreate(go.GetComponent<ObjectGroup>(), this);
                }
                _itemList[i].SetInfo(_planetList[i]);
            }

            // Rows past the new count stay pooled but hidden. For example, with 5 rows pooled and
            // 2 planets, rows 2 to 4 are hidden.
            for (int i = _planetList.Count; i < _itemList.Count; i++)
            {
                _itemList[i].Hide();
            }
        });
    }
}

/// <summary>
/// One planet entry as returned by getStatePlanetInfo.
/// </summary>
public class P_StatePlanet
{
    public int land_type;
    public int castle_id;
    public int land_lv;
    public int rebuild;
    public int rebuild_uid;
    public string uname;
    public int hp;
    public int hp_max;
}
