using UnityEngine;

/// <summary>
/// 文件名称：CommonItems.cs
/// 创建时间：2019年8月16日
/// 文件说明：buildingTab item 数据结构
/// </summary>
public class ItemUI_info
{
    public string name;//name of item or ship
    public int qua;
    public int id;
    public int count;
    public bool isShip = false;

    /// <summary>
    /// Ship icons depend on the base star level, so id must be a valid ship id when isShip is set.
    /// </summary>
    public Sprite GetIcon()
    {
        if (isShip)
        {
            return Cfg.Ship.GetShipIcon(id, Cfg.Ship.GetShipBaseData(id).star_lv);
        }
        return Cfg.Item.GetItemIcon(id);
    }

    public Sprite GetQuaIcon()
    {
        return SpriteConfig.GetQuaIcon(qua);
    }
}
