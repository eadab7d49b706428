/*
 * Lays out a grid of reward slots cloned from a hidden template and fills them with item icons.
 * Awake finds the template, records its position and hides it. Init must follow to build the
 * slots, and only then can SetItemInfo fill them in creation order. Each slot is a _RewardItemInfo
 * that shows an item's icon, quality frame and name, and opens an item tip when tapped.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;


public class _RewardItemMod : JDBehaviour
{

    Transform _itemRoot;
    Transform _item0;
    Vector2 deltaXY;
    Vector2 size;

    Vector3 position0;

    List<_RewardItemInfo> _itemList;
    public override void Awake()
    {
        base.Awake();
        _itemRoot = transform.Find<Transform>("ItemRoot");
        _item0 = _itemRoot.Find<Transform>("Item0");
        position0 = _item0.transform.localPosition;
        _item0.gameObject.SetActive(false);
    }

    /// <summary>
    /// register list size [x,y], and slides between items deltaX deltaY
    /// </summary>
    public void Init(Vector2 Size, Vector2 DeltaXY)
    {
        size = Size; deltaXY = DeltaXY;
        int count = 0;

        _itemList = new List<_RewardItemInfo>();

        // Slots are created with y in the inner loop, so index = i * size.y + j. A 2 by 3 grid
        // gives six slots, and index 4 sits at column 1, row 1.
        for (int i = 0; i < size.x; i++)
        {
            for (int j = 0; j < size.y; j++)
            {
                GameObject newItem = Instantiate(_item0.gameObject);
                newItem.transform.SetParent(_itemRoot, false);
                newItem.transform.localPosition = position0 + new Vector3(i * deltaXY.x, j * deltaXY.y, 0);
                newItem.gameObject.SetActive(true);
                _itemList.Add(new _RewardItemInfo());
                _itemList[count].Init(newItem.transform);
                _itemList[count].SetNull();
                count++;
            }
        }
    }

    public void SetItemInfo(string itemString)          //id|num,id|num
    {
        // An empty string leaves the current slots unchanged instead of clearing them.
        if (string.IsNullOrEmpty(itemString)) return;

        List<int> idList = new List<int>();
        foreach (var split in itemString.Split(','))
        {
            // Only the ids are kept; the counts after the bar are dropped.
            idList.Add(int.Parse(split.Split('|')[0]));
        }

        SetItemInfo(idList);
    }

    public void SetItemInfo(List<int> idList)
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            // Ids beyond the slot count are ignored, and slots without an id are blanked.
            if (i < idList.Count)
            {
                _itemList[i].SetItemInfo(idList[i]);
            }
            else
            {
                _itemList[i].SetNull();
            }
        }
    }



}


class _RewardItemInfo
{
    Image Icon;
    Image Qua;
    Text Name;
    int Id;
    public void Init(Transform root)
    {
        Icon = root.Find<Image>("Icon");
        Qua = Icon.transform.Find<Image>("Qua");
        Name = Icon.transform.Find<Text>("Name");
        // Id is read when the icon is clicked, so the tip shows whatever item SetItemInfo last
        // assigned.
        root.Find<Button>("Icon").onClick.AddListener(() => { DialogManager.Show<_D_ItemTip>().OnShow(Id, 0, root.position); });
    }

    public void SetItemInfo(int id)
    {
        Id = id;
        Icon.gameObject.SetActive(true);
        Icon.sprite = Cfg.Item.GetItemIcon(id);

        Name.text = Cfg.Item.GetItemName(id);
        Qua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Item.GetItemQua(id));
    }
    public void SetNull()
    {
        // Qua and Name are children of Icon, so hiding Icon blanks the whole slot.
        Icon.gameObject.SetActive(false);
    }
}
