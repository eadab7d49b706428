/*
 * Shows one bag item and, when its config usage is 3, lets the player pick how many to use before
 * sending a use request. The input field, the slider and the minus and plus buttons all write the
 * chosen count into _itemUseNum, clamped to the range 1 to _itemCount. RefreshSlider then writes
 * that count back to the slider, the input text and the yield line, so all three controls show the
 * same value. Show must run first, because the handlers and RefreshSlider read the item id and
 * stock it sets. The Use button passes the id and count to the bag's UseItemInBag and closes the
 * dialog in its callback.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using UnityEngine.EventSystems;

public class _D_BagUseItem : Dialog
{
    private Text _textName;
    private Text _textDesc;
    private Text _textTotalCount;
    private Image _itemIcon;

    private InputField _textInput;
    private Text _textTotalGet;
    private Button _btnReduce1;
    private Button _btnAdd1;
    private Slider _slider;
    private Button _btnUseItem;
    private Button _btnClose;
    private EventTrigger _eventTrigger;

    private GameObject _useGo;
    Image _quaImg;
    /// <summary>
    /// Count the player has chosen to use; every handler clamps it into 1.._itemCount before
    /// refreshing.
    /// </summary>
    private int _itemUseNum = 1;
    private int _itemCount = 1;
    int _itmeid;
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _textName = transform.Find<Text>("Main/Text_name");
        _textDesc = transform.Find<Text>("Main/Text_desc");
        _textTotalCount = transform.Find<Text>("Main/Icon/Text_count");
        _itemIcon = transform.Find<Image>("Main/Icon/Img_icon");

        _textInput = transform.Find<InputField>("Main/UsePart/InputField");
        _textTotalGet = transform.Find<Text>("Main/UsePart/Text_get");
        _btnReduce1 = transform.Find<Button>("Main/UsePart/Btn_reduce");
        _btnAdd1 = transform.Find<Button>("Main/UsePart/Btn_add");
        _slider = transform.Find<Slider>("Main/UsePart/Slider");
        _btnUseItem = transform.Find<Button>("Main/Button/Btn_use");
        _btnClose = transform.Find<Button>("Main/Button/Btn_close");

        _eventTrigger = transform.Find<EventTrigger>("Main/UsePart/InputField");
        _useGo = transform.Find<GameObject>("Main/UsePart");
        _quaImg = transform.Find<Image>("Main/Icon/Img_qua");
    }

    protected override void OnCreate()
    {
        // A Select trigger on the input field clears it when it gains focus, so the player types
        // over an empty field instead of the formatted "count/total" text.
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.Select;
        _eventTrigger.triggers.Add(entry);
        entry.callback.AddListener(ClearInput);

        _textInput.onEndEdit.AddListener(value =>
        {
            // Only all-digit strings shorter than 10 characters are parsed, so the value is at
            // most 999,999,999 and int.Parse cannot overflow. Any other text leaves the count
            // unchanged, and RefreshSlider rewrites the field. Example: "250" with a stock of 100
            // gives a count of 100.
            if (Regex.IsMatch(value, "^[0-9]+$") && value.Length < 10)
            {
                int temp = int.Parse(value);
                _itemUseNum = Mathf.Clamp(temp, 1, _itemCount);
            }
            // Moves the EventSystem selection off the input field, so a later tap selects the
            // field again and the Select trigger fires.
            _btnUseItem.Select();

            RefreshSlider();
        });
        _textInput.onValidateInput += (text, charIndex, addedChar) =>
        {
            // Surrogate characters are replaced with '\0', which InputField treats as a rejected
            // character, so characters outside the basic plane cannot be entered.
            return char.GetUnicodeCategory(addedChar) == UnicodeCategory.Surrogate ? '\0' : addedChar;
        };
        _slider.onValueChanged.AddListener(value =>
        {
            // The slider's float is truncated to an int and then clamped.
            _itemUseNum = Mathf.Clamp((int)value, 1, _itemCount);
            RefreshSlider();
        });
        _btnClose.onClick.AddListener(() =>
        {
            Close();
        });
        _btnReduce1.onClick.AddListener(() =>
        {
            _itemUseNum = Mathf.Clamp(_itemUseNum - 1, 1, _itemCount);
            RefreshSlider();
        });
        _btnAdd1.onClick.AddListener(() =>
        {
            _itemUseNum = Mathf.Clamp(_itemUseNum + 1, 1, _itemCount);
            RefreshSlider();
        });
        _btnUseItem.onClick.AddListener(() =>
        {
            Uinfo.Instance.Bag.UseItemInBag(_itmeid, _itemUseNum, get =>
            {
                Close();
            });
        });
    }

    public void Show(int itemid, int num)
    {
        _itemCount = num;

        _itmeid = itemid;
        _itemIcon.sprite = Cfg.Item.GetItemIcon(itemid);
        _textName.text = Cfg.Item.GetItemName(itemid);
        _textDesc.text = Cfg.Item.GetItemDesc(itemid);
        _textTotalCount.text = "x" + num;
        _quaImg.sprite = Cfg.Item.GetItemQuaIconById(itemid);
        var data = Cfg.Item.GetItemData(itemid);
        // The slider, the count controls and the Use button appear only for usage 3. The close
        // button is then offset to sit beside Use; otherwise it is centred.
        if (data.usage == 3)
        {
            _slider.maxValue = num;
            _slider.value = 1;
            RefreshSlider();
            _useGo.SetActive(true);
            _btnUseItem.gameObject.SetActive(true);
            _btnClose.transform.localPosition = new Vector3(-123f, 0, 0);
        }
        else
        {
            _useGo.SetActive(false);
            _btnUseItem.gameObject.SetActive(false);
            _btnClose.transform.localPosition = Vector3.zero;
        }
    }

    private void RefreshSlider()
    {
        _slider.value = _itemUseNum;
        // Shows the count followed by a dimmed "/total" in rich text, e.g. 3 of 10 becomes "3/10".
        _textInput.text = string.Format("{0}<Color=#99ffffff>/{1}</Color>", _itemUseNum, _itemCount);

        // The use description is a format string whose {0} receives the total gained; an empty
        // description hides the line. Example: base 500 and count 3 give 1500, formatted by
        // NumFormat.
        string getTip = Cfg.Item.GetItemUseDesc(_itmeid);
        if (string.IsNullOrEmpty(getTip))
        {
            _textTotalGet.gameObject.SetActive(false);
            return;
        }
        string totalGetNum = GLobal.NumFormat(_itemUseNum * Cfg.Item.GetItemUseBaseNum(_itmeid));
        _textTotalGet.gameObject.SetActive(true);
        _textTotalGet.text = string.Format(getTip, totalGetNum);
    }

    public void ClearInput(BaseEventData eventData)
    {
        _textInput.text = "";
    }
}
