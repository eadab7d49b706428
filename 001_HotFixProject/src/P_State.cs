/*
 * Holds a player's rank-title data, with state_desc translated after deserialization.
 */
using System;

[Serializable]
public class P_State : IProtocolPostprocess
{
    public string auth_name;	 // 权能名称
    public string state_desc;	 // 权能称号
    public int state_lv;		 // 权能等级
    public int state_rank;       // 权能排名
    public int state;            // 权能id
    public int state_exp;        // 当前权能经验值
    public string exchange_res;	//权能材料消耗
    public int throne_lv;    //权能_官衔达到等级
    public int throne_exp;  //权能_官衔经验



    #region IProtocolPostprocess implementation

    public void OnToObject()
    {
        // Replaces the raw state_desc in place with the result of Lang.TranslateJsonString.
        state_desc = Lang.TranslateJsonString(state_desc);
    }
    #endregion
}
