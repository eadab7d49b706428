using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared part of the quick-get lists (QuickGetPropTab1..4): one row per route of the item's
/// cfg_item_way row ("Way_01".."Way_04": icon, name, lock text, go button). A route with an open
/// limit "level|step" above the player's level or main mission step is shown locked. Go closes the
/// quick-get dialog and runs the caller's callback.
/// </summary>
public abstract class QuickGetPropTabBase
{
    protected readonly Transform transform;
    private Action _callback;

    protected QuickGetPropTabBase(Transform trans)
    {
        transform = trans;
    }

    public virtual void OnCreate(int itemId, int count, Action callback)
    {
        _callback = callback;
        var way = Cfg.ItemWay;
        SetRow(1, way.GetItemWay1(itemId), way.GetItemWay1Icon(itemId), way.GetItemWay1Limit(itemId));
        SetRow(2, way.GetItemWay2(itemId), way.GetItemWay2Icon(itemId), way.GetItemWay2Limit(itemId));
        SetRow(3, way.GetItemWay3(itemId), way.GetItemWay3Icon(itemId), way.GetItemWay3Limit(itemId));
        SetRow(4, way.GetItemWay4(itemId), way.GetItemWay4Icon(itemId), way.GetItemWay4Limit(itemId));
    }

    private void SetRow(int index, string name, string icon, string limit)
    {
        Transform row = transform.Find("Way_0" + index);
        if (row == null)
        {
            return;
        }
        row.gameObject.SetActive(!string.IsNullOrEmpty(name));
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        row.FindText("Text", true).text = name;
        if (!string.IsNullOrEmpty(icon))
        {
            row.Find<Image>("Icon", true).sprite = AssetBundleLoader.Load<Sprite>(icon);
        }

        int lv = 0, step = 0;
        if (!string.IsNullOrEmpty(limit) && limit.Contains("|"))
        {
            lv = Cfg.ItemWay.GetItemOpenLevel(limit);
            step = Cfg.ItemWay.GetItemOpenStep(limit);
        }
        bool open = Uinfo.Instance.Player.Info.ulevel >= lv && Cfg.IconOpen.CurrentMissionSeq >= step;
        Text lockText = row.FindText("Lock", true);
        lockText.gameObject.SetActive(!open);
        lockText.text = string.Format(Lang.Get("指挥官{0}级开启"), lv);
        Button go = row.FindButton("Btn", true);
        go.gameObject.SetActive(open);
        go.onClick.SetListener(Go);
    }

    private void Go()
    {
        DialogManager.CloseDialog<_D_QuickGetProp>();
        if (_callback != null)
        {
            _callback();
        }
    }
}
