/*
 * Shows one reward item in a row. OnCreate caches the icon, quality frame, count text and tip
 * button, and Refresh fills them from one P_Item3.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward of an activity mission: icon, quality frame and count; tapping it shows the item
/// tip.
/// </summary>
public class _ActRewardItem : ListItem
{
    private Image _icon;
    private Image _iconQua;
    private Text _count;
    private Button _showTip;

    public override void OnCreate()
    {
        _icon = transform.Find<Image>("Icon/Image", true);
        _iconQua = transform.Find<Image>("Icon/ImageIcon", true);
        _count = transform.FindText("TextCount", true);
        _showTip = transform.Find<Button>("Icon", true);
    }

    public void Refresh(P_Item3 data)
    {
        var item = ItemHelper.CreateItemForShow(data.itemid, data.count, -1);
        _icon.sprite = item.GetIcon();
        _iconQua.sprite = Cfg.Item.GetItemQuaIconById(data.itemid);
        _count.text = "x" + item.GetCount();
        // SetListener first drops older listeners, so a reused row opens the tip only for its
        // latest item, placed at this row's position.
        _showTip.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_ItemTip>().OnShow(data.itemid, data.count, transform.position);
        });
    }
}
