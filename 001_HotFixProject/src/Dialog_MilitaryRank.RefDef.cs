/*
 * Looks up every widget the military rank dialog uses under ScaleRoot and stores them in the
 * class's fields, so the other half of the class can fill them without searching again. The six
 * requirement rows are kept as parallel arrays in which index i always points at children of the
 * matching Item_0N row, so InitUI and UpdateHaveUIByIndex can address a row by one index.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _Dialog_MilitaryRank
{
    /// <summary>
    /// Every field set here is read by the other methods without null checks, so renaming or moving
    /// a node in the prefab means changing the matching path string here.
    /// </summary>
    protected override void InitRef()
    {
        _icon = transform.Find<Image>("ScaleRoot/TopCotent/icon/Icon", true);
        _nextHornorText = transform.Find<Text>("ScaleRoot/TopCotent/NextText", true);
        _privilegeText = transform.Find<Text>("ScaleRoot/TopCotent/PriviText", true);
        _curHornorText = transform.Find<Text>("ScaleRoot/TopCotent/CurText", true);
        // Row roots, which InitUI switches on for each requirement and off for the rest. The array
        // length of six caps how many requirements can be shown.
        _itemGo = new GameObject[]
        {
            transform.Find("ScaleRoot/MiddleContent/Item_01").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_02").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_03").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_04").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_05").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_06").gameObject
        };
        // Each Item_0N has an Icon child holding the item icon and, under Images, its quality
        // background. These child names repeat across rows and differ only by the Item_0N parent.
        _demandIcons = new Image[] 
        { 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_01/Icon/Icon_01", true), 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_02/Icon/Icon_01", true), 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_03/Icon/Icon_01", true), 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_04/Icon/Icon_01", true), 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_05/Icon/Icon_01", true), 
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_06/Icon/Icon_01", true),
        };
        _iconBacks = new Image[]
        {
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_01/Icon/Images", true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_02/Icon/Images", true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_03/Icon/Images", true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_04/Icon/Images", true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_05/Icon/Images", true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_06/Icon/Images", true),
        };
        // Unlike the icon paths, these texts and the buttons below carry the row number in their
        // own names, such as NameText_01 under Item_01. A new row must follow both naming rules.
        _typeText = new Text[]         
         { transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/NameText_01", true), 
         transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/NameText_02", true), 
         transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/NameText_03", true), 
         transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/NameText_04", true), 
         transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/NameText_05", true), 
         transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/NameText_06", true) 
        };
        _demandCount = new Text[]
        { 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/DemandText_01", true), 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/DemandText_02", true), 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/DemandText_03", true), 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/DemandText_04", true), 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/DemandText_05", true), 
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/DemandText_06", true) 
        };
        // Owned amount per row, colored with one of the two colors set at the end of this method.
        _hasCount = new Text[] 
        { transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/HaveText_01", true), 
        transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/HaveText_02", true), 
        transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/HaveText_03", true), 
        transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/HaveText_04", true), 
        transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/HaveText_05", true), 
        transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/HaveText_06", true) 
        };
        _addBtn = new Button[]
        {
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_01/Button_01", true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_02/Button_02", true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_03/Button_03", true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_04/Button_04", true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_05/Button_05", true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_06/Button_06", true)
            };
        // Promote button directly under ScaleRoot, wired to OnClickPromotBtn.
        _promotBtn = transform.Find<Button>("ScaleRoot/Button", true);
        // RGB parts in the 0 to 1 range, with alpha left at 1. The first color marks owned amounts
        // at or above the requirement and the second marks amounts below it.
        _enoughColor = new Color(0,1, 0.2f); _notEnoughColor = new Color(0.854902f, 0f, 0f);
    }
}
