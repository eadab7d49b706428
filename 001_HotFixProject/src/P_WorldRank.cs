using UnityEngine;
using System;
using LitJson;

/// <summary>
/// One entry in the world ranking.
/// </summary>
[Serializable]
public class P_WorldRank
{
    public string uname; // 用户名
    public int upower; // 用户战力
    public int ustate; // 权能偏向
    public int ulevel; // 官衔等级
    public int uoffice_lv; // 官衔属性等级
    public int rank; // 当前排名
    public int uid; // 用户id
}
