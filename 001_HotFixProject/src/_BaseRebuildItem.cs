/*
 * Shows one reward as a formatted count and an item icon.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649
public class _BaseRebuildItem : ListItem
{
    private Text _nameText;
    private Image _iconImg;

    public override void OnCreate()
    {
        _nameText = transform.Find<Text>("Text");
        _iconImg = transform.Find<Image>("Image");
    }

    public void Refresh(RewardItem data)
    {
        _nameText.text = GLobal.NumFormat(data.count);

        _iconImg.sprite = Cfg.Item.GetItemIcon(data.id);

        // Also attaches a detail component to this row for the same item id and count.
        PrzDetail.Create(this.transform).Refresh(data.id, data.count, -1);
    }

}
