using System;
using System.Collections.Generic;

/// <summary>
/// 军衔: promotion to the next military rank (cfg_lv_office), paid with honor (item 18),
/// resources and items.
/// </summary>
[Serializable]
public class OfficeInfo : UniqueModule
{
    private static long GetHave(int itemId)
    {
        if (itemId == 18)
            return Uinfo.Instance.Player.Info.uface;
        // the bag counts metal, crystal and energy from the resources
        return Uinfo.Instance.Bag.GetItemCount(itemId);
    }

    /// <summary>
    /// True when a next rank exists and the player holds everything it needs.
    /// </summary>
    public bool CanOfficeLvUp()
    {
        P_PlayerInfo player = Uinfo.Instance.Player.Info;
        if (player == null)
            return false;
        cfg_lv_office next = Cfg.Office.GetNextOfficeData(player.uoffice_lv);
        if (next == null)
            return false;
        if (next.need_face > 0 && player.uface < next.need_face)
            return false;
        P_Item[] items = GlobalUtils.ParseItem(next.need_item);
        for (int i = 0; i < items.Length; i++)
        {
            if (GetHave(items[i].id) < items[i].count)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Promotes; on success the listed costs are taken off locally and the rank goes up one.
    /// </summary>
    public void OfficeLvUp(List<int> itemIds, List<int> itemSums, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("officeLvUp", null, data =>
        {
            for (int i = 0; i < itemIds.Count; ++i)
            {
                int id = itemIds[i];
                if (id == 18)
                    Uinfo.Instance.Player.AddHonor(-itemSums[i]);
                else if (DataItem.IsRes(id))
                    Uinfo.Instance.Res.AddRes((ResType)id, -itemSums[i]);
                else
                    Uinfo.Instance.AddItem(id, -itemSums[i], false);
            }
            Uinfo.Instance.Player.UpgradeOfficeLv();
            if (callback != null)
                callback();
        });
    }
}
