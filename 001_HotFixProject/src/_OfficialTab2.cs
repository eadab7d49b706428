using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Official tab 2: the rights of the chief ranks (base-war attack bonus, free group warps, free
/// rebuilds) for each rank, with the player's own rank marked.
/// </summary>
public class _OfficialTab2 : TabViewBase
{
    private const int ChiefRanks = 5;

    public override void OnShow()
    {
        int mine = Uinfo.Instance.Player.Info.uchief;
        for (int chief = 0; chief < ChiefRanks; chief++)
        {
            Transform row = transform.Find("Rights/Row_0" + chief);
            row.FindText("AtkBuf", true).text = "+" + Cfg.ChiefRights.GetValue(DataChiefRights.BaseWarAFBuf, chief) + "%";
            row.FindText("GroupWarp", true).text = Cfg.ChiefRights.GetValue(DataChiefRights.FreeGroupWarp, chief).ToString();
            row.FindText("Rebuild", true).text = Cfg.ChiefRights.GetValue(DataChiefRights.FreeRebuild, chief).ToString();
            row.Find("Mine").gameObject.SetActive(chief == mine);
        }
    }
}
