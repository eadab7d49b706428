/*
 * An upgrade tab that compares an equipped piece with its next config level and upgrades it.
 * OnShow stores the ship id and the piece's unique id, then calls Refresh. Refresh reloads the
 * piece and its current and next config, then draws the icons, names, stat gain and material list,
 * and shifts the cost panel. OnCreate reads the layout sizes that Awake's lookups provide, so
 * Awake must run first. OnCreate also hooks resource and item events to redraw while the equip
 * dialog is open. The upgrade button checks materials before asking the ship yard, then redraws
 * and plays sounds on success.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
/// <summary>
/// 战舰装备改装页面
/// </summary>
public class _TabEquipModify : TabViewBase
{
    private Text _textEquipName;
    private Image[] _iconBeforeIncrease;
    private Text _enameBeforeIncrease;
    private Text _attriValueBeforeIncrease;

    private Image[] _iconAfterIncrease;
    private Text _enameAfterIncrease;
    private Text _attriAddAfterIncrease;

    /// <summary>
    /// Seven fixed material slots, Content/0 to Content/6. RefreshItem can never show more entries
    /// than these.
    /// </summary>
    private _EquipMatItem[] _itemsForIncrease;
    private Button _btnIncrease;

    private RectTransform _costBack;
    private Transform _costTitle;
    private RectTransform _costList;

    private ScrollRect _scrollRect;

    private int _shipId;
    private int _ue_id;

    private P_ShipEquip _curEquip;
    private cfg_equip _itemData;
    private cfg_equip _nextItemData;
    /// <summary>
    /// The stat gain from the current level to the next. It is set only in the non-shield branch of
    /// Refresh and is passed to UpGradeEquip.
    /// </summary>
    private int _addValue;

    /// <summary>
    /// The cost panel layout is captured once in OnCreate. Refresh always offsets from these
    /// originals, so repeated refreshes do not add up.
    /// </summary>
    private Vector2 originCostBackSize;
    private Vector3 originCostTitlePos;
    private Vector2 originCostListSize;

    public void Refresh(int ue_id)
    {
        // If no piece with this id is found on the ship, nothing is redrawn and the previous
        // content stays.
        _curEquip = Uinfo.Instance.ShipYard.GetShipEquip(_shipId, ue_id);
        if (_curEquip != null)
        {
            _itemData = Cfg.Equip.GetEquipData(_curEquip.e_id, _curEquip.model);
            _nextItemData = Cfg.Equip.GetNextEquipData(_itemData);

            // In both arrays, index 0 is the equipment icon and index 1 is the quality frame.
            _iconBeforeIncrease[0].sprite = Cfg.Equip.GetEquipIcon(_itemData.id);
            _iconAfterIncrease[0].sprite = Cfg.Equip.GetEquipIcon(_nextItemData.id);
            _iconBeforeIncrease[1].sprite = SpriteConfig.GetQuaIcon(_itemData.qua);
            _iconAfterIncrease[1].sprite = SpriteConfig.GetQuaIcon(_nextItemData.qua);

            //直接显示升级到下一级的材料消耗
            if (_itemData.model == _nextItemData.model && _itemData.star == _nextItemData.star)
            {
                RefreshItem("");
            }
            else
            {
                RefreshItem(_nextItemData.needitem);
            }
            _scrollRect.normalizedPosition = Vector2.up;

            // When the model changes, both names show in their quality colors. Otherwise a single
            // shared name shows.
            if (_itemData.model != _nextItemData.model)
            {
                _enameBeforeIncrease.gameObject.SetActive(true);
                _enameAfterIncrease.gameObject.SetActive(true);
                _textEquipName.gameObject.SetActive(false);
                _enameBeforeIncrease.text = Cfg.Equip.GetEquipName(_itemData);
                _enameBeforeIncrease.color = _ColorConfig.GetQuaColor(_itemData.qua);
                _enameAfterIncrease.text = Cfg.Equip.GetEquipName(_nextItemData);
                _enameAfterIncrease.color = _ColorConfig.GetQuaColor(_nextItemData.qua);
            }
            else
            {
                _enameBeforeIncrease.gameObject.SetActive(false);
                _enameAfterIncrease.gameObject.SetActive(false);
                _textEquipName.gameObject.SetActive(true);
                _textEquipName.text = Cfg.Equip.GetEquipName(_itemData);
            }

            EquipAddValues nowValue = Cfg.Equip.GetEquipPower(_itemData);
            EquipAddValues nextValue = Cfg.Equip.GetEquipPower(_nextItemData);
            // For non-shield types the gain is the difference of singleValue. For example, 120 to
            // 150 shows "+30", and 150 to 140 shows "-10".
            if (_itemData.type != EquipType.Shield)
            {
                _attriValueBeforeIncrease.text = Cfg.Equip.GetEquipTypeName(nowValue, "ffff66ff");
                _addValue = nextValue.singleValue - nowValue.singleValue;
                _attriAddAfterIncrease.text = (_addValue >= 0 ? "+" : "") + _addValue;
                // The non-shield layout enlarges the cost background and list by 70 units and
                // lifts the title by 70. The shield branch restores the originals.
                _costBack.sizeDelta = originCostBackSize + Vector2.up * 70;
                _costList.sizeDelta = originCostListSize + Vector2.up * 70;
                _costTitle.localPosition = originCostTitlePos + Vector3.up * 70;
            }
            else
            {
                _attriValueBeforeIncrease.text = Cfg.Equip.GetEquipTypeName(nowValue, "ffff66ff");
                int addValueAA = nextValue.anti_aircraft - nowValue.anti_aircraft;
                int addValueAS = nextValue.shield - nowValue.shield;
                // Shields show two gains on separate lines: anti-aircraft 10 to 12 and shield 5 to
                // 5 give "+2" and then "+0".
                _attriAddAfterIncrease.text = (addValueAA >= 0 ? "+" : "") + addValueAA + (addValueAS >= 0 ? "\n+" : "\n") + addValueAS;
                _costBack.sizeDelta = originCostBackSize;
                _costList.sizeDelta = originCostListSize;
                _costTitle.localPosition = originCostTitlePos;
            }
        }
    }
    private void RefreshItem(string itemdata)
    {
        P_Item[] items;
        // An empty string yields no items, so all seven slots end up hidden.
        if (itemdata == "")
        {
            items = new P_Item[] { };
        }
        else
        {
            items = GlobalUtils.ParseItem(itemdata);
        }
        // Entries past the seventh are not shown, and slots past the item count are hidden.
        for (int i = 0; i < 7; i++)
        {
            _EquipMatItem item = _itemsForIncrease[i];
            if (i < items.Length)
            {
                item.transform.gameObject.SetActive(true);
                P_Item info = items[i];
                item.Refresh(info);
            }
            else
            {
                item.transform.gameObject.SetActive(false);
            }
        }
    }
    public override void OnCreate()
    {
        originCostBackSize = _costBack.sizeDelta;
        originCostListSize = _costList.sizeDelta;
        originCostTitlePos = _costTitle.localPosition;
        // Both events redraw with the stored id, but only while the top equip dialog is shown.
        EventCenter.Instance.UpdateResInfo.AddListener((resInfo) =>
            {
                if (DialogManager.IsDialogShown("_D_Top_Airship_Equip"))
                {
                    Refresh(_ue_id);
                }
            });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_Top_Airship_Equip"))
            {
                Refresh(_ue_id);
            }
        });

        ((Button)_btnIncrease).onClick.AddListener(() =>
        {
            // Max level is detected when the next config is the same object as the current one.
            if (_itemData == _nextItemData)
            {
                Alert.Ok(Lang.Get("装备已满级"));
                return;
            }
            var items = GlobalUtils.ParseItem(_nextItemData.needitem);
            //检查 
            for (int i = 0; i < items.Length; i++)
            {
                // The check stops at the first material that is short. A resource opens the jump
                // dialog for that resource type. Any other item opens a yes/no alert that offers
                // the quick-get dialog.
                if (Uinfo.Instance.Bag.GetItemCount(items[i].id) < items[i].count)
                {
                    if (DataItem.IsRes(items[i].id))
                    {
                        DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)items[i].id);
                    }
                    else
                    {
                        _AlertYesNo d = Alert.YesNo(Lang.Get("{0}数量不足，无法改造。是否前往获取？"), Cfg.Item.GetItemName(items[i].id));
                        d.SetYesCallback(() =>
                        {
                            d.Close();
                            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(items[i].id, items[i].count, () => { });
                        });
                    }
                    return;
                }
            }
            // The upgrade sends the current model, star, _addValue and ship slot. On success it
            // plays sound 13, redraws, shows a message and starts the follow-up sounds.
            Uinfo.Instance.ShipYard.UpGradeEquip(_ue_id, _shipId, _itemData.type, _curEquip.model, _curEquip.star, _addValue,_curEquip.uship_slot, () =>
            {
				Game.Instance.AudioManager.PlaySound(AudioType.GameSFX, 13);
				Refresh(_ue_id);
                MessageManager.Show(Lang.Get("装备改装成功！"));
                _Scheduler.Instance.StartCoroutine(StartAudioEffect());
            });
        });
    }

    public void OnShow(P_ShipEquip equip, int shipId)
    {
        _shipId = shipId;
        _ue_id = equip.ue_id;
        Refresh(_ue_id);
    }
    /// <summary>
    /// Plays sound 14, waits 0.2 s, then plays sound 16. It is started on the shared scheduler
    /// rather than on this tab.
    /// </summary>
    IEnumerator StartAudioEffect()
    {
        Game.Instance.AudioManager.PlaySound(AudioType.GameSFX,14);
        yield return new WaitForSeconds(0.2f);
        Game.Instance.AudioManager.PlaySound(AudioType.GameSFX,16);

    }

    public override void Awake()
    {
        _textEquipName = transform.FindText("EquipName/EquipName", true);
        _iconBeforeIncrease = new Image[]{
            transform.Find<Image>("Left/Equip/Icon", true),
            transform.Find<Image>("Left/Equip/Back", true),
        };
        _enameBeforeIncrease = transform.FindText("EquipName/NameBefore", true);
        _attriValueBeforeIncrease = transform.FindText("Left/Attributes/ValueBefore", true);
        _iconAfterIncrease = new Image[]{
            transform.Find<Image>("Right/Equip/Icon", true),
            transform.Find<Image>("Right/Equip/Back", true),
        };
        _enameAfterIncrease = transform.FindText("EquipName/NameAfter", true);
        _attriAddAfterIncrease = transform.FindText("Right/AddAttri/ValueAdd", true);
        _scrollRect = transform.Find("Inf/Scroll View").GetComponent<ScrollRect>();

        _itemsForIncrease = new _EquipMatItem[]{
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/0")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/1")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/2")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/3")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/4")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/5")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/6")),
        };
        _btnIncrease = transform.FindButton("Button", true);
        _costBack = transform.Find<RectTransform>("Inf/Back", true);
        _costTitle = transform.Find("Inf/Title");
        _costList = transform.Find<RectTransform>("Inf/Scroll View", true);
    }
}
