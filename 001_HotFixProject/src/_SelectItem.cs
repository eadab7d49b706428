/*
 * One option in a single-choice list. It toggles between an unselected and a selected button and
 * holds its index, code and display text. Init must be called to wire the click that reports back
 * to the owning list.
 */
using UnityEngine;

public class _SelectItem
{
    UnityEngine.UI.Button _btnDefault;
    UnityEngine.UI.Button _btnSelected;
    UnityEngine.UI.Text _txt;
    int _index;
    string _desc;
    string _code;

    _SelectOneFromOthers _mainMod;

    public GameObject _game;
    Transform transform;
    public _SelectItem(Transform trs)
    {
        transform = trs;
        _game = transform.gameObject;
        _btnDefault = transform.FindButton("ButtonDefault");
        _btnSelected = transform.FindButton("ButtonSelect");
        _txt = transform.FindText("Text");
    }

    /// <summary>
    /// Exactly one of the two buttons is active, so the option always shows one state or the other.
    /// </summary>
    public void SetSelected(bool x)
    {
        _btnDefault.gameObject.SetActive(!x);
        _btnSelected.gameObject.SetActive(x);
    }
    private void SetItemFunction()
    {
        // Only the unselected button reports clicks; tapping an option that is already selected
        // does nothing.
        _btnDefault.onClick.AddListener(() =>
        {
            _mainMod.OnItemSelect(this);
        });
    }

    public void SetVisible(bool x)
    {
        transform.gameObject.SetActive(x);
    }

    public void SetInfo(int index, string code, string desc)
    {
        _index = index;
        _desc = desc;
        _code = code;
        _txt.text = _desc;
    }

    public string GetDesc()
    {
        return _desc;
    }

    public string GetCode()
    {
        return _code;
    }

    public int GetIndex()
    {
        return _index;
    }


    public void Init(_SelectOneFromOthers main)
    {
        _mainMod = main;
        SetItemFunction();
    }
}
