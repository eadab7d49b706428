/*
 * Notice pop-up that shows a news text with a "don't show again today" checkbox. The choice is
 * kept in PlayerPrefs as today's day of the year, and the static DontShowToday lets callers check
 * it before opening the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_Notice : Dialog
{
    //PlayerPrefsKey
    private const string NoticeKey = "NoticeDay";

    [SerializeField] private Text _contentText;

    [SerializeField] private Button _getBtn;

    private Button _btnCheckBox;

    private GameObject _imgTick;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _contentText = transform.Find<Text>("Main/Scroll View/Viewport/Content");
        _getBtn = transform.Find<Button>("Main/Button");
        _btnCheckBox = transform.Find<Button>("Main/Bottom_inf/Btn_CheckBox");
        _imgTick = transform.Find<GameObject>("Main/Bottom_inf/Img_Tick");
    }

    protected override void OnCreate()
    {
        _getBtn.onClick.AddListener(Close);
        _btnCheckBox.onClick.AddListener(() =>
        {
            // Reads the stored state rather than the tick image, then flips both the image and the
            // stored value.
            bool isChecked = GetCheckBoxValue();
            UpdateCheckBox(!isChecked);
            WriteToFile(!isChecked);
        });
    }

    public void OnShow(News notice)
    {
        // A null notice throws instead of showing an empty dialog.
        if (notice == null)
            throw new Exception("The notic info must not be null!");
        _contentText.text = notice.news;
        UpdateCheckBox(GetCheckBoxValue());
    }

    private static bool GetCheckBoxValue()
    {
        int currentDay = DateTime.Now.DayOfYear;
        // A missing key reads as -1, which never equals a day of the year (1 to 366), so the box
        // starts unticked.
        return PlayerPrefs.GetInt(NoticeKey, -1) == currentDay;
    }

    private void UpdateCheckBox(bool tick)
    {
        _imgTick.gameObject.SetActive(tick);
    }

    private void WriteToFile(bool tick)
    {
        if (tick)
            PlayerPrefs.SetInt(NoticeKey, DateTime.Now.DayOfYear);
        else
            PlayerPrefs.SetInt(NoticeKey, -1);
    }

    public static bool DontShowToday()
    {
        return GetCheckBoxValue();
    }
}
