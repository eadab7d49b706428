/*
 * Dialog that shows how to obtain a needed item: its name, icon, owned-versus-needed count, and
 * one of four acquisition lists chosen by the item's configured quick-get type. OnShowDrawing
 * stores the item id, required count and optional callback, fills the header, then activates and
 * initialises the matching list handler with the same three values. Two event listeners keep the
 * owned count current while the dialog is shown. A static instance points at the most recently
 * created dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_QuickGetProp : Dialog
{
    [Tooltip("需要的材料icon")]
    private Image _matIcon;
    [Tooltip("需要的材料名称")]
    private Text _matName;
    [Tooltip("需要的材料数量")]
    private Text _matNeedNum;
    [Tooltip("购买物品的标题")]
    private Text _propTitle;

    private GameObject _listMaterial;
    private GameObject _listDrawing;
    private GameObject _listBlueprint;
    private GameObject _listExploit;

    private QuickGetPropTab1 _tab1;
    private QuickGetPropTab2 _tab2;
    private QuickGetPropTab3 _tab3;
    private QuickGetPropTab4 _tab4;
    /// <summary>
    /// Set in OnCreate, so it refers to the dialog created last.
    /// </summary>
    public static _D_QuickGetProp instance;

    private int _itemId;

    #region 属性

    private int _teamType;

    /// <summary>
    /// Required amount; RefreshItemCount compares the owned count against it.
    /// </summary>
    private int _count;

    /// <summary>
    /// Not called here; InitList passes it on to whichever list handler it initialises.
    /// </summary>
    private Action _callback;

    #endregion

    #region override

    protected override void OnCreate()
    {
        instance = this;
        EventCenter.Instance.UpdatePlayerHonor.AddListener(() =>
        {
            // Honor updates only matter while the dialog shows item 18; for any other item they
            // are ignored.
            if (DialogManager.IsDialogShown("_D_QuickGetProp") &&
                _itemId == 18)
            {
                RefreshItemCount();
            }
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            // Any bag change refreshes the count, but only while this dialog is shown.
            if (DialogManager.IsDialogShown("_D_QuickGetProp"))
            {
                RefreshItemCount();
            }
        });
    }

    protected override void InitRef()
    {
        _matIcon = transform.Find<Image>("Main/Inf/Image_01", true);
        _matName = transform.FindText("Main/Inf/TextName", true);
        _matNeedNum = transform.FindText("Main/Inf/TextNeedNum", true);
        _propTitle = transform.FindText("Main/Text", true);
        _listMaterial = transform.Find<Transform>("Main/List_01", true).gameObject;
        _listDrawing = transform.Find<Transform>("Main/List_02", true).gameObject;
        _listBlueprint = transform.Find<Transform>("Main/List_03", true).gameObject;
        _listExploit = transform.Find<Transform>("Main/List_04", true).gameObject;

        // Each handler wraps one list root; all four are built once here and set up again on each
        // show by InitList.
        _tab1 = new QuickGetPropTab1(_listMaterial.transform);
        _tab2 = new QuickGetPropTab2(_listDrawing.transform);
        _tab3 = new QuickGetPropTab3(_listBlueprint.transform);
        _tab4 = new QuickGetPropTab4(_listExploit.transform);
    }

    public override bool IsFullScreen()
    {
        return false;
    }
    #endregion

    private void InitInfo(int itemId)
    {
        _itemId = itemId;
        _propTitle.text = Lang.Get("获取") + " " + Cfg.Item.GetItemName(_itemId);
        _matName.text = Cfg.Item.GetItemName(_itemId);
        _matIcon.sprite = Cfg.Item.GetItemIcon(_itemId);
        RefreshItemCount();
    }

    public void RefreshItemCount()
    {
        var ownNum = Uinfo.Instance.Bag.GetItemCount(_itemId);
        // The owned number is red when below the needed amount and green otherwise; owning 3 of 5
        // shows a red 3 over 5, owning 5 of 5 a green one.
        if (ownNum < _count)
        {
            _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#ff0000ff>{0}</color>/{1}", GLobal.NumFormatRes(ownNum), GLobal.NumFormatRes(_count));
        }
        else
        {
            _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#00ff00ff>{0}</color>/{1}", GLobal.NumFormatRes(ownNum), GLobal.NumFormatRes(_count));
        }
    }

    private void InitList()
    {
        // All four lists are hidden first, so only the matching one ends up visible; a type
        // outside the four cases leaves every list hidden.
        _listMaterial.SetActive(false);
        _listDrawing.SetActive(false);
        _listBlueprint.SetActive(false);
        _listExploit.SetActive(false);

        switch (Cfg.Item.GetQuickGetPropType(_itemId))
        {
            case QuickGetPropType.Material:
                _listMaterial.SetActive(true);
                _tab1.OnCreate(_itemId, _count, _callback);
                break;
            case QuickGetPropType.Drawing:
                _listDrawing.SetActive(true);
                _tab2.OnCreate(_itemId, _count, _callback);
                break;
            case QuickGetPropType.Blueprint:
                _tab3.OnCreate(_itemId, _count, _callback);
                _listBlueprint.SetActive(true);
                break;
            case QuickGetPropType.Exploit:
                _tab4.OnCreate(_itemId, _count, _callback);
                _listExploit.SetActive(true);
                break;
        }
    }

    public void OnShowDrawing(int itemId, int count, Action callback = null)
    {
        // _count must be set before InitInfo, because InitInfo ends by calling RefreshItemCount,
        // which reads it.
        _callback = callback;
        _itemId = itemId;
        _count = count;
        InitInfo(_itemId);
        InitList();
    }

    public override void Close()
    {
        // Lists are hidden on close so the next show starts with none active.
        _listMaterial.SetActive(false);
        _listDrawing.SetActive(false);
        _listBlueprint.SetActive(false);
        _listExploit.SetActive(false);
        base.Close();
    }
}
