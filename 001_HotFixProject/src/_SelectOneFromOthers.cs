/*
 * Single-choice language list: each of 18 named child objects becomes a _SelectItem. Selecting one
 * deselects all the others and passes its index and code to the callback set by OnSelect.
 * InitSelections assigns codes and labels from a dictionary, hides options with no entry and marks
 * the current code.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class _SelectOneFromOthers
{
    _SelectItem[] _selectionItems;

    public void OnItemSelect(_SelectItem _item)
    {
        foreach (var item in _selectionItems)
        {
            item.SetSelected(false);
        }

        _item.SetSelected(true);

        _onSelect(_item.GetIndex(), _item.GetCode());
    }


    /// <summary>
    /// No-op default, so any selection made before OnSelect is called, including the constructor's
    /// initial one, reports to nobody.
    /// </summary>
    Action<int, string> _onSelect = (int index, string desc) => {};

    Transform transform;
    public _SelectOneFromOthers(Transform trs)
    {
        transform = trs;
        _selectionItems = new _SelectItem[]{
            new _SelectItem(transform.Find("Chinese")),
            new _SelectItem(transform.Find("English")),
            new _SelectItem(transform.Find("ChineseTraditional")),
            new _SelectItem(transform.Find("Japanese")),
            new _SelectItem(transform.Find("Korean")),
            new _SelectItem(transform.Find("Vietnamese")),
            new _SelectItem(transform.Find("Thai")),
            new _SelectItem(transform.Find("Malaysian")),
            new _SelectItem(transform.Find("Indonesia")),
            new _SelectItem(transform.Find("Russian")),
            new _SelectItem(transform.Find("German")),
            new _SelectItem(transform.Find("French")),
            new _SelectItem(transform.Find("Spanish")),
            new _SelectItem(transform.Find("Portuguese")),
            new _SelectItem(transform.Find("Italian")),
            new _SelectItem(transform.Find("Arabic")),
            new _SelectItem(transform.Find("Turkish")),
            new _SelectItem(transform.Find("Polish")),
        };

        foreach (var a in _selectionItems)
        {
            a.Init(this);
        }

        if (_selectionItems.Length > 0)
        {
            // Selects the first option during construction, before InitSelections has given it a
            // code.
            OnItemSelect(_selectionItems[0]);
        }

    }

    public void OnSelect(Action<int, string> _action)
    {
        _onSelect = _action;
    }

    public void InitSelections(Dictionary<string,string> langs, string curCode)
    {
        int count = langs.Keys.Count;

        string[] langKeys = new string[count];
        int i = 0;
        // Keys are taken in the dictionary's enumeration order, which decides which option shows
        // which language; entries beyond the option count are ignored.
        foreach (var key in langs.Keys)
        {
            langKeys[i] = key;
            i++;
        }
        for (i = 0; i < _selectionItems.Length; i++)
        {
            if (i < count)
                _selectionItems[i].SetInfo(i, langKeys[i], langs[langKeys[i]]);
            else
                _selectionItems[i].SetVisible(false);
        }

        foreach (var item in _selectionItems)
        {
            // Marks the selection without going through OnItemSelect, so the callback does not
            // fire; hidden options are skipped.
            if (item._game.activeSelf) item.SetSelected(item.GetCode() == curCode);
        }
        
    }
}
