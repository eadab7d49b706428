/*
 * Fills one row of a battle report with the attacker's ship in one slot and the defender's ship in
 * the other. OnCreate caches the widgets in two-element arrays, where index 0 is the Atk child and
 * index 1 the Def child. The three-argument Refresh hides a side whose ship is null. Otherwise it
 * passes that side's state, throne flag and player name to the per-ship Refresh. Player names come
 * from the mail's relate_uinfo map through GetUnameByUid.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ListFightInfo : ListItem
{
    private Text[] _textState;
    private Text[] _textName;
    private Text[] _textKill;
    private Text[] _textScore;
    private GameObject[] _selfShip;
    private GameObject[] _otherShip;
    private Transform[] _atkDef;
    private Dictionary<string, P_RelateUinfo> _relateUinfos;

    public override void OnCreate()
    {
        _atkDef = new Transform[2];
        _textState = new Text[2];
        _textName = new Text[2];
        _textKill = new Text[2];
        _textScore = new Text[2];
        _selfShip = new GameObject[2];
        _otherShip = new GameObject[2];
        _atkDef[0] = transform.Find<Transform>("Atk");
        _atkDef[1] = transform.Find<Transform>("Def");
        _textState[0] = transform.Find<Text>("Atk/Text_state");
        _textState[1] = transform.Find<Text>("Def/Text_state");
        _textName[0] = transform.Find<Text>("Atk/Text_name");
        _textName[1] = transform.Find<Text>("Def/Text_name");
        _textKill[0] = transform.Find<Text>("Atk/Text_kill");
        _textKill[1] = transform.Find<Text>("Def/Text_kill");
        _textScore[0] = transform.Find<Text>("Atk/Text_score");
        _textScore[1] = transform.Find<Text>("Def/Text_score");
        _selfShip[0] = transform.Find<Transform>("Atk/Img_my").gameObject;
        _selfShip[1] = transform.Find<Transform>("Def/Img_my").gameObject;
        _otherShip[0] = transform.Find<Transform>("Atk/Img_other").gameObject;
        _otherShip[1] = transform.Find<Transform>("Def/Img_other").gameObject;
    }
    public void Refresh(P_ShipFightingInfo atkShip,P_ShipFightingInfo defShip,P_MailDetail data)
    {
        if (atkShip != null)
        {
            _atkDef[0].gameObject.SetActive(true);
            Refresh(atkShip, data.atk_state, GetUnameByUid(atkShip.uid, data), 0, data.atk_isthrone);
        }
        else
        {
            _atkDef[0].gameObject.SetActive(false);
        }
        if (defShip != null)
        {
            _atkDef[1].gameObject.SetActive(true);
            Refresh(defShip, data.def_state, GetUnameByUid(defShip.uid, data), 1, data.def_isthrone);
        }
        else
        {
            _atkDef[1].gameObject.SetActive(false);
        }

    }
    public void Refresh(P_ShipFightingInfo ship, int state, string uname, int index, int isthrone)
    {
        // A state of 0 is changed to -1 before its abbreviation is looked up. A throne flag of 1
        // replaces the state with the throne label.
        if (state == 0)
        {
            state = -1;
        }
        // Battle type 17 expects the base ship data to be a cfg_monst_yard and colors the guard
        // name by that config's quality. Other types use the plain ship name. star_lv indexes
        // Constans.ReformNum, so it must be inside that array.
        if (ship.ship_battle_type == 17)
        {
            cfg_monst_yard data = Cfg.Ship.GetShipBaseData(ship.ship_id) as cfg_monst_yard;

            _textName[index].text = string.Format(Lang.Get("<Color={0}>Lv.{1} {2} {3}</Color>"), _ColorConfig.GetQuaColorText(ship.qua), ship.ship_lv,
               Lang.Get(string.Format("<Color={0}>{1}级军港守卫</Color>",_ColorConfig.GetShipDefQuaColorText(data.qua),data.qua)), Constans.ReformNum[ship.star_lv]);
        }
        else
        {
            _textName[index].text = string.Format(Lang.Get("<Color={0}>Lv.{1} {2} {3}</Color>"), _ColorConfig.GetQuaColorText(ship.qua), ship.ship_lv,
                Cfg.Ship.GetShipName(ship.ship_id), Constans.ReformNum[ship.star_lv]);
        }
        
        if (isthrone == 1)                                           //王座厅
            _textState[index].text = string.Format("[{0}] {1}", Lang.Get("王座厅"), uname);
        else
            _textState[index].text = string.Format("[{0}] {1}", GameText.GetStateNameAbbr(state), uname);                                                                                      
        // Exactly one of the two icons is shown, chosen by whether the ship's uid equals the
        // current user's.
        _selfShip[index].SetActive(ship.uid == User.Uid);             // 对方飞船icon开启
        _otherShip[index].SetActive(!(ship.uid == User.Uid));                // 对方飞船icon关闭

        _textKill[index].text = string.Format(Lang.Get("杀 {0}"), GLobal.NumFormat(ship.kill_hp));      // 设置击杀损失
        _textScore[index].text = string.Format(Lang.Get("功勋+{0}"), GLobal.NumFormat(ship.battle_add_face));
    }

    #region 辅助函数
    /// <summary>
    /// Also stores the map in _relateUinfos. A null map falls back to the uid as text, so 1234
    /// gives "1234". A map without that uid gives an empty name.
    /// </summary>
    public string GetUnameByUid(int uid, P_MailDetail data)
    {
        _relateUinfos = data.relate_uinfo;
        string userId = uid.ToString();

        if (null == _relateUinfos)
            return userId;
        if (!_relateUinfos.ContainsKey(userId))
            return "";
        return _relateUinfos[userId].uname;                                                  // 使用uid作为key获取uname
    }
    #endregion
}
