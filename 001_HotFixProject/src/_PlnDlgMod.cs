/*
 * Plain data holders for an NPC planet's server parameters and its elect list. They have no logic
 * of their own, and the dialogs read their fields.
 */
using UnityEngine;


public class P_NpcPlanetParams
{
    public int rebuild;
    public string drop;
    public long ready_ts;
    public int goldbuild;
    public int planet_id;
    public string uname;
    public int allleft;
    public string rebuildItem;
    public int cqr_ts;
    public string repairItem;
    /// <summary>
    /// The NPC friend dialog compares nowleft with allleft and offers repair only while nowleft is
    /// below allleft.
    /// </summary>
    public int nowleft;
    public int ustate;
    public int isAtker;
    public string PlanetName2;
    public int svc_ts;
    public int term_ts;
    public string need_item;
    public int land_type;
    public int land_lv;
    public int cqr_uid;
    public string planet_name;
    public long need_time;
    public int start_ts;
    public int in_elec;
    public int can_elec;
    public int is_me_elec;
    public ElecPlayer[] elec_list;
}

[System.Serializable]
public class ElecPlayer
{
    public string uname;
    public int uoffice_lv;
}
