using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One material slot of a research / equipment upgrade: icon, quality frame and owned/needed
/// count (red when short); tapping it shows the item tip.
/// </summary>
public class _EquipMatItem
{
    public Transform transform { get; private set; }

    private readonly Image _icon;
    private readonly Image _qua;
    private readonly Text _count;
    private readonly Button _btn;

    public _EquipMatItem(Transform trs)
    {
        transform = trs;
        _icon = trs.Find<Image>("Icon", true);
        _qua = trs.Find<Image>("Qua", true);
        _count = trs.FindText("Text", true);
        _btn = trs.GetComponent<Button>();
    }

    public void Refresh(P_Item item)
    {
        long own = Uinfo.Instance.Bag.GetItemCount(item.id);
        _icon.sprite = Cfg.Item.GetItemIcon(item.id);
        _qua.sprite = Cfg.Item.GetItemQuaIconById(item.id);
        string color = own < item.count ? "#ff0000ff" : "#00ff00ff";
        _count.text = string.Format("<color={0}>{1}</color>/{2}", color, GLobal.NumFormatRes(own), GLobal.NumFormatRes(item.count));
        if (_btn != null)
        {
            _btn.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_ItemTip>().OnShow(item.id, item.count, transform.position);
            });
        }
    }
}
