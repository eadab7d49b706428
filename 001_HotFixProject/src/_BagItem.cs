/*
 * Drives one bag list row in one of two layouts. Refresh(itemId, num) shows a single item under
 * Type2 with its count, name, description and an action button. Refresh(itemList, row) fills up to
 * four grid cells under Type1. OnCreate must run first, because it caches every child reference
 * that both overloads and the button handler use. For a single item, SetButtonState stores _state,
 * _shipid and _needNum, and the click handler reads them to open the use dialog, unlock a ship or
 * open the quick-get dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

#pragma warning disable 0649
public class _BagItem : ListItem
{
    private Image _itemIcon;
    private Image _backIcon;
    private Text _itemNum;
    private Text _itemName;
    private Text _itemDesc;
    private Button _btnUse;
    private Text _textUse;
    private Image _imaUse;
    private Text _textPartsNum;
    private Sprite _spriteObtain;
    private Sprite _spriteUnlock;
    private Transform _type1;
    private Transform _type2;

    /// <summary>
    /// Per-cell references for the four Type1 grid cells, filled by index 0 to 3 in OnCreate from
    /// the children item0 to item3.
    /// </summary>
    private Transform[] _emptyTran = new Transform[4];
    private Transform[] _propTran = new Transform[4];
    private Image[] _iconImgs = new Image[4];
    private Text[] _nameTexts = new Text[4];
    private Image[] _quaImges = new Image[4];

    private int _itemId;
    private int _itemCount;
    /// <summary>
    /// Set to 1, 2 or 3 by SetButtonState and matched against UseState values in the click handler.
    /// </summary>
    private int _state;
    /// <summary>
    /// Set only for blueprint items; UnlockShip and QuickGet read _shipid and _needNum after
    /// SetButtonState has run.
    /// </summary>
    private int _shipid;
    private int _needNum;

    public override void OnCreate()
    {
        _type1 = transform.Find("Type1");
        _type2 = transform.Find("Type2");

        _itemIcon = transform.Find<Image>("Type2/Icon/Img_Icon");
        _backIcon = transform.Find<Image>("Type2/Icon/Img_qua");
        _itemNum = transform.Find<Text>("Type2/Icon/Text_num");
        _itemName = transform.Find<Text>("Type2/Text_name");
        _itemDesc = transform.Find<Text>("Type2/Text_desc");
        _textUse = transform.Find<Text>("Type2/Btn_use/Text_use");
        _imaUse = transform.Find<Image>("Type2/Btn_use");
        _btnUse = transform.Find<Button>("Type2/Btn_use");
        _textPartsNum = transform.Find<Text>("Type2/Btn_use/Text_partNum");

        // The button's starting sprite is kept as the default look, and the sprite of
        // Type2/Img_use as the active-action look; SetButtonState switches between them.
        _spriteObtain = _imaUse.sprite;
        _spriteUnlock = transform.Find<Image>("Type2/Img_use").sprite;

        for (int i = 0; i < 4; i++)
        {
            _emptyTran[i] = _type1.Find("item" + i + "/Empty");
            _propTran[i] = _type1.Find("item" + i + "/Prop");
            _iconImgs[i] = _propTran[i].Find<Image>("ImageIcon");
            _quaImges[i] = _propTran[i].Find<Image>("ImageQua");
            _nameTexts[i] = _propTran[i].Find<Text>("CountText");

            // Adds a Button when the prefab has none, so the grid Refresh can call
            // GetComponent<Button>() on every Prop cell.
            if (_propTran[i].GetComponent<Button>() == null)
            {
                _propTran[i].gameObject.AddComponent<Button>();
            }
        }

        _btnUse.onClick.AddListener(() =>
        {
            switch (_state)
            {
                case (int)UseState.Use:

                    DialogManager.Show<_D_BagUseItem>().Show(_itemId, _itemCount);

                    break;
                case (int)UseState.Unlock:
                    UnlockShip();

                    break;
                case (int)UseState.Quick:

                    QuickGet();

                    break;
            }
        });
    }

    /// <summary>
    /// A count of 5 shows "x5", 1 shows no label, 0 hides the whole row, and a negative count
    /// throws with the item id in the message.
    /// </summary>
    public void RefreshNum(int num)
    {
        if (num > 1)
        {
            _itemNum.text = "x" + num;
        }
        else if (num == 1)
        {
            _itemNum.text = "";
        }
        else if (num == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            throw new Exception(string.Format("The item num must >0, itemId={0}, num={1}", _itemId, num));
        }
    }

    public void Refresh(int itemId, int num)
    {
        _type1.gameObject.SetActive(false);
        _type2.gameObject.SetActive(true);
        _itemId = itemId;
        _itemCount = num;
        RefreshNum(_itemCount);
        _itemIcon.sprite = Cfg.Item.GetItemIcon(_itemId);
        _backIcon.sprite = Cfg.Item.GetItemQuaIconById(_itemId);
        int qua = Cfg.Item.GetItemQua(_itemId);
        string name = Cfg.Item.GetItemName(itemId);
        _itemName.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(qua), name);
        _itemDesc.text = Cfg.Item.GetItemDesc(itemId);
        SetButtonState();
    }

    public void Refresh(List<P_ItemInBag> itemList, int row)
    {
        _type1.gameObject.SetActive(true);
        _type2.gameObject.SetActive(false);
        // Row r covers list indices 4r to 4r+3. With 10 items and row 2, cells 0 and 1 show
        // indices 8 and 9, and cells 2 and 3 show their empty placeholder.
        int start = row * 4;
        int max = itemList.Count;
        for (int i = 0; i < 4; i++)
        {
            if (max > start + i)
            {
                _emptyTran[i].gameObject.SetActive(false);
                _propTran[i].gameObject.SetActive(true);
                _itemId = itemList[start + i].itemid;
                int itemCount = itemList[start + i].count;
                _nameTexts[i].text = "×" + itemCount;
                _iconImgs[i].sprite = Cfg.Item.GetItemIcon(_itemId);
                _quaImges[i].sprite = Cfg.Item.GetItemQuaIconById(_itemId);
                // A new local on each pass, so each cell's listener opens the dialog with its own
                // item id and count rather than the loop's last values.
                int itemid = itemList[start + i].itemid;
                _propTran[i].GetComponent<Button>().onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_BagUseItem>().Show(itemid, itemCount);
                });
            }
            else
            {
                _emptyTran[i].gameObject.SetActive(true);
                _propTran[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets visibility, interactability, sprite and description width first, so nothing from an
    /// earlier item carries over to this one. The description narrows from 360 to 310 whenever a
    /// button is shown.
    /// </summary>
    private void SetButtonState()
    {
        _btnUse.gameObject.SetActive(false);
        _btnUse.interactable = true;
        _textPartsNum.gameObject.SetActive(false);
        _imaUse.sprite = _spriteObtain;
        _itemDesc.rectTransform.sizeDelta = new Vector2(360, 84);

        if (Cfg.Item.GetItemData(_itemId).usage == (int)ItemUsage.Normal)
        {
            _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
            _btnUse.gameObject.SetActive(true);
            _textUse.text = Lang.Get("使用");
            _imaUse.sprite = _spriteUnlock;
            _textUse.color = Color.white;
            _state = 1;

            return;
        }

        if (Cfg.Item.GetQuickGuideType(_itemId) == QuickGuideType.Blueprint)
        {
            // When the item maps to no ship, the out value is 0 and the method returns with the
            // button still hidden.
            Cfg.Ship.ItemRefShip.TryGetValue(_itemId, out _shipid);

            if (_shipid == 0)
            {
                return;
            }

            _needNum = Cfg.Ship.GetPlayerShipData(_shipid).itemno;

            // Shows owned and needed parts; for example, 3 of 10 parts shows as "3/10" with the 3
            // in green.
            if (Uinfo.Instance.ShipYard.HasShip(_shipid) == false)
            {
                _textPartsNum.gameObject.SetActive(true);
                _textPartsNum.text = string.Format("<Color=#00ff00ff>{0}</Color>/{1}", _itemCount, _needNum);
            }

            if (Uinfo.Instance.ShipYard.HasShip(_shipid))
            {
                _btnUse.gameObject.SetActive(false);
                return;
            }

            // A blueprint has three outcomes. An owned ship hides the button. Enough parts gives
            // an active Unlock button (state 2). Too few parts gives a grey, non-interactable
            // Unlock button (state 3).
            if (_itemCount >= _needNum)
            {
                _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
                _btnUse.gameObject.SetActive(true);
                _btnUse.interactable = true;
                _textUse.text = Lang.Get("解锁");
                _textUse.color = Color.white;
                _imaUse.sprite = _spriteUnlock;
                _state = 2;
                return;
            }

            _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
            _btnUse.gameObject.SetActive(true);
            _btnUse.interactable = false;
            _textUse.text = Lang.Get("解锁");
            _textUse.color = Color.gray;
            _state = 3;
        }
    }

    /// <summary>
    /// For an owned ship, the amount comes from the ship's next star level; otherwise it is the
    /// parts count needed to unlock.
    /// </summary>
    private void QuickGet()
    {
        if (Uinfo.Instance.ShipYard.HasShip(_shipid))
        {
            P_ShipInfo info = Uinfo.Instance.ShipYard.FindShip(_shipid);
            int itemId = _itemId;
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(itemId, Cfg.Ship.GetNextLvPickNum(info.ship_id, info.star_lv));
        }
        else
        {
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(_itemId, _needNum);
        }
    }

    private void UnlockShip()
    {
        // The dialog shows the parts count and ship name, and the request is sent only from the
        // Yes callback.
        _AlertYesNo dialog = Alert.YesNo(string.Format(Lang.Get("确定使用{0}个零件解锁战舰{1}吗?"), _needNum, Cfg.Ship.GetShipName(_shipid)));
        dialog.SetYesCallback(() =>
        {
            dialog.Close();
            Rpc.SendWithTouchBlocking<P_None>("unlockShipByItem", Json.ToJsonString(_itemId), (P_None data) =>
            {
                // Local counts change only after the shipyard refresh finishes: one unit of the
                // ship id is added, _needNum parts are removed, and then listeners are notified.
                Uinfo.Instance.ShipYard.Refresh(() =>
                {
                    Uinfo.Instance.AddItem(_shipid, 1, false);
                    Uinfo.Instance.AddItem(_itemId, -_needNum, false);
                    EventCenter.Instance.UnlockShipByItem.Broadcast();
                });
            });
        });
    }
}
