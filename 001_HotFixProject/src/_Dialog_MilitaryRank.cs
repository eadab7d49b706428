/*
 * Shows the player's current military rank and what the next rank costs, and sends the promotion
 * request. InitUI rebuilds two parallel lists, _itemIds and _itemSums, from the next rank's
 * config: index 0 is always id 18 with need_face, followed by the entries parsed from need_item.
 * UpdateHaveUIByIndex reads the owned amount for one index, colors it, toggles its shortcut button
 * and updates _getCondition. OnClickPromotBtn uses that flag to choose between requesting the
 * promotion and opening a dialog for the first missing requirement. Item, honor and resource
 * events refresh only the owned counts, while an office change reruns InitUI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class _Dialog_MilitaryRank : Dialog
{
    private Image _icon;
    private Text _nextHornorText;
    private Text _privilegeText;
    private Text _curHornorText;
    private GameObject[] _itemGo;
    /// <summary>
    /// Parallel to _itemSums: the same index gives an id and its required amount. InitUI clears and
    /// refills both lists together.
    /// </summary>
    private List<int> _itemIds = new List<int>();//道具ID 单位 资源ID 自定义道具ID
    private List<int> _itemSums = new List<int>();
    /// <summary>
    /// Cleared by any row below its target. UpdateHaveUIByIndex resets it to true at the first row,
    /// so after a full refresh it reflects every row checked.
    /// </summary>
    private bool _getCondition = true;
    private Image[] _demandIcons;
    private Image[] _iconBacks;
    private Text[] _typeText; 
    private Text[] _demandCount; 
    private Text[] _hasCount;
    private Button[] _addBtn;
    private Button _promotBtn;
    private Color _enoughColor; private Color _notEnoughColor;

    /// <summary>
    /// Config row for the player's current uoffice_lv, read again by InitData and at the start of
    /// InitUI.
    /// </summary>
    private cfg_lv_office _office;
    private P_Item[] _items;

    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// Listeners are added once here, and OnShow fills the UI each time the dialog opens.
    /// </summary>
    protected override void OnCreate()
    {
        InitData();
        InitListener();
    }

    public void OnShow()
    {
        InitData();
        InitUI();
    }

    void InitData()
    {
        _office = Cfg.Office.GetOfficeData(Uinfo.Instance.Player.Info.uoffice_lv);        
    }

    void InitListener()
    {
        _promotBtn.onClick.AddListener(OnClickPromotBtn);
        EventCenter.Instance.UpdatePlayerItem.AddListener(UpdateHaveUI);
        EventCenter.Instance.UpdatePlayerHonor.AddListener(UpdateHaveUI);
        // The resource payload is ignored. Any resource change simply recounts every visible row.
        EventCenter.Instance.UpdateResInfo.AddListener(delegate (P_ResInfo data) { UpdateHaveUI(); });
        EventCenter.Instance.UpdatePlayerOffice.AddListener(InitUI);
    }

    void InitUI()
    {
        _itemIds.Clear();
        _itemSums.Clear();
        _office = Cfg.Office.GetOfficeData(Uinfo.Instance.Player.Info.uoffice_lv);
        _curHornorText.text = string.Format(Lang.Get("当前军衔：{0}"), _office.office_name);
        // Past the configured maximum, only the current-rank text is updated and the lists stay
        // empty, so UpdateHaveUI does nothing afterwards.
        if(_office.office_lv > Cfg.Office.GetMaxLv())
        {
            return;
        }
        _icon.sprite = Cfg.Office.GetOfficeSprite(_office.office_lv);
        var nextLv = Cfg.Office.GetNextOfficeData(_office.office_lv);
        if (nextLv != null)
        {
            _nextHornorText.text = string.Format(Lang.Get("下一级：{0}"), nextLv.office_name);
            // The label and the next rank's description are joined into one format string, so
            // att_mod fills the {0} placeholder inside office_desc.
            _privilegeText.text = string.Format(Lang.Get("军衔加成：") + nextLv.office_desc, nextLv.att_mod);
            _items = GlobalUtils.ParseItem(nextLv.need_item);
            // Example: need_face 500 and need_item parsing to two entries give _itemIds [18, a, b]
            // and _itemSums [500, x, y]. Rows 0 to 2 are filled and rows 3 to 5 are hidden. Only
            // six rows exist, so ids past the sixth get no row.
            _itemIds.Add(18);
            _itemSums.Add(nextLv.need_face);
            for (int i = 0; i < _items.Length; i++)
            {
                _itemIds.Add(_items[i].id);
                _itemSums.Add(_items[i].count);
            }
            for (int i = 0; i < 6; ++i)
            {
                if (i < _itemIds.Count)
                {
                    _typeText[i].text = Cfg.Item.GetItemName(_itemIds[i]);
                    _demandIcons[i].sprite = Cfg.Item.GetItemIcon(_itemIds[i]);
                    _iconBacks[i].sprite = Cfg.Item.GetItemQuaIconByMid(_itemIds[i]);
                    _demandCount[i].text = "" + _itemSums[i];
                    UpdateHaveUIByIndex(i);
                    _itemGo[i].SetActive(true);
                }
                else
                {
                    _itemGo[i].SetActive(false);
                }
            }
        }
        else
        {            
            // With no next level, the current level's bonus is shown, all rows are hidden and the
            // lists stay empty.
            var lv = Cfg.Office.GetOfficeData(_office.office_lv);
            _nextHornorText.text = string.Format(Lang.Get("下一级：{0}"), "");
            _privilegeText.text = string.Format(Lang.Get("军衔加成：") + lv.office_desc, lv.att_mod);
            _items = new P_Item[0];
            for (int i = 0; i < 6; ++i)
            {
                _itemGo[i].SetActive(false);
            }
        }

    }

    void UpdateHaveUI()
    {
        for (int i = 0; i < 6; ++i)
        {
            if (i < _itemIds.Count)
            {
                UpdateHaveUIByIndex(i);
            }
        }
    }

    void UpdateHaveUIByIndex(int index)
    {
        // Row 0 comes first in every full pass, so resetting the flag here lets any later short
        // row clear it again. Refreshing one higher index on its own keeps the previous value.
        if (index == 0) _getCondition = true;
        var id = _itemIds[index];
        var sum = _itemSums[index];
        long count;

        // The owned amount comes from one of three counters: the player's uface for id 18, the
        // resource store when DataItem.IsRes accepts the id, or the bag for anything else.
        if (id == 18)
        {            
            count = Uinfo.Instance.Player.Info.uface;                        
        }
        else if (DataItem.IsRes(id))
        {            
            count = Uinfo.Instance.Res.GetResNum((ResType)id);
        }
        else
        {
            count = Uinfo.Instance.Bag.GetItemCount(id);
        }
        _hasCount[index].text = "" + count;
        if (count >= sum)
        {            
            _hasCount[index].color = _enoughColor;
            _addBtn[index].gameObject.SetActive(false);            
        }
        else
        {
            _getCondition = false; 
            _hasCount[index].color = _notEnoughColor;
            // The shortcut appears only for id 18, resources and ids 1001 to 1999. The handler
            // captures this row's id as it was at refresh time.
            if(id == 18 || DataItem.IsRes(id) || (id > 1000 && id < 2000))
            {
                _addBtn[index].gameObject.SetActive(true);
                _addBtn[index].onClick.SetListener(delegate
                {
                    Game.Instance.AudioManager.PlaySound(AudioType.UI, 9);
                    OnClickAddBtn(id);
                });
            }
            else
            {
                _addBtn[index].gameObject.SetActive(false);
            }
        }
    }

    void OnClickPromotBtn()
    {
        if (!_getCondition)
        {

            // Counts are read again here rather than trusting the flag. The first short row opens
            // its dialog and the method returns. Resources are tested before id 18. If every row
            // is met by now, nothing happens until a refresh sets the flag.
            for (int i = 0; i < _itemIds.Count; ++i)
            {
                // Honor and resources are checked here by the same counters used in
                // UpdateHaveUIByIndex.
                long have = _itemIds[i] == 18 ? Uinfo.Instance.Player.Info.uface
                    : DataItem.IsRes(_itemIds[i]) ? Uinfo.Instance.Res.GetResNum((ResType)_itemIds[i])
                    : Uinfo.Instance.Bag.GetItemCount(_itemIds[i]);
                if (have < _itemSums[i])
                {
                    if (DataItem.IsRes(_itemIds[i]))
                    {
                        DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)_itemIds[i]);                     
                    }
                    else if (_itemIds[i] == 18)
                    {
                        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Exploit);
                    }
                    else
                    {
                        DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(_itemIds[i], _itemSums[i]);
                    }
                    return;
                }
            }
        }
        else
        {
            // Sends the id and amount lists as InitUI built them. The success message formats
            // whatever _curHornorText shows when the callback runs.
            Uinfo.Instance.Office.OfficeLvUp(_itemIds, _itemSums, delegate {
                MessageManager.Show(Lang.Get("恭喜指挥官提升到{0}"), _curHornorText.text);
                Game.Instance.AudioManager.PlaySound(AudioType.UIMessage, 43);
            });
        }
    }

    /// <summary>
    /// Subtracts each required amount, using the same three-way split by id as UpdateHaveUIByIndex.
    /// </summary>
    void Consume()
    {
        for (int i = 0; i < _itemIds.Count; ++i)
        {
            var id = _itemIds[i];
            if (id == 18)
            {
                Uinfo.Instance.Player.AddHonor(-_itemSums[i]);
            }
            else if (DataItem.IsRes(id))
            {
                Uinfo.Instance.Res.AddRes((ResType)id, -_itemSums[i]);
            }
            else
            {
                Uinfo.Instance.AddItem(id, -_itemSums[i], false);   
            }
        }
    }

    void OnClickAddBtn(int itemId)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.UI, 9);
        // haveCount ends up as the required amount of the last row with this id, and it is passed
        // on as the count for OnShowDrawing.
        var haveCount = 0;
        var count = _itemIds.Count;
        for (int i = 0; i < count; ++i)
        {
            if (_itemIds[i] == itemId)
            {
                haveCount = _itemSums[i];
            }
        }
        // Routing order is resources first, then ids 1001 to 1999. Everything else, which from the
        // row buttons can only be id 18, goes to the exploit jump.
        if (DataItem.IsRes(itemId))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)itemId);           
        }
        else if (itemId > 1000 && itemId < 2000)
        {
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(itemId, haveCount);
        }
        else
        {
            DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Exploit);
        }
    }
}
