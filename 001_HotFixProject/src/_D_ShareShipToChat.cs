/*
 * Lets the player attach a message to a ship before sharing it to chat. OnShowShareShip stores the
 * ship, clears the input and builds a colored name label. Pressing share joins that label with the
 * typed text and runs a content check, then either sends the share and closes or shows an alert
 * and stays open.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class _D_ShareShipToChat : Dialog
{
    private Button _btnShare;
    private Text _textShipName;
    private InputField _inputField;
    private P_ShipInfo _shipInfo;

    protected override void InitRef()
    {
        _btnShare = transform.Find<Button>("Button/Btn_share");
        _textShipName = transform.Find<Text>("Text_name");
        _inputField = transform.Find<InputField>("InputField");
        // Returning '\0' makes the InputField drop the character. Any UTF-16 surrogate code unit,
        // such as one half of most emoji, therefore cannot be typed.
        _inputField.onValidateInput += (string text, int charIndex, char addedChar) =>
        {
            UnicodeCategory cate = char.GetUnicodeCategory(addedChar);
            if (cate == UnicodeCategory.Surrogate)
            {
                return '\0';
            }

            return addedChar;
        };
    }

    private bool CheckStr(string info)
    {
        // Returns true as soon as any character's code is above 'A' (65). A string of digits,
        // spaces and punctuation such as "12 !?" returns false, and so does an empty string.
        foreach (var temp in info)
        {
            if (temp > 'A')
            {
                return true;
            }
        }


        return false;
    }

    private void ShareShip()
    {
        var shareInfo = _shipName + " " + _inputField.text;
        if (CheckStr(shareInfo))
        {
            IShareToChat.CreatShareInfo(ShareType.ShipInfo).ShareOnClick(_shipInfo.ship_id, shareInfo);
            Close();
        }
        else
        {
            Alert.Ok(Lang.Get("请不要发送无意义的信息"));
        }
    }

    protected override void OnCreate()
    {
        _btnShare.onClick.AddListener(() => { ShareShip(); });
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// Holds the markup label built by OnShowShareShip; ShareShip puts it in front of the typed
    /// text.
    /// </summary>
    private string _shipName = string.Empty;

    public void OnShowShareShip(P_ShipInfo shipInfo)
    {
        _shipInfo = shipInfo;
        _inputField.text = string.Empty;
        _shipName = string.Format("<Color={2}>[{0}] {1}</Color>",
            Cfg.Ship.GetShipTypeName(shipInfo.ship_id),
            Cfg.Ship.GetShipName(shipInfo.ship_id),
            _ColorConfig.GetQuaColorText(shipInfo.qua)
        );
        _textShipName.text = _shipName;
    }
}
