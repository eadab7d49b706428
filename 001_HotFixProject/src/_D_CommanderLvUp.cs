/*
 * Popup that lists the features unlocked at the player's current commander level, with one list
 * item per cfg_lv_feature. Show reads the level, fills the header and rebuilds the list, and it
 * closes the dialog when the level has no features.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_CommanderLvUp : Dialog
{
    [Tooltip("玩家等级")]
    private Text _userLv;

    private ListView _listView;
    private List<cfg_lv_feature> _featureList;

    private Transform _root;
    
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _userLv = this.FindText("content/TextLv");
        _root = this.Find<Transform>("content/Scroll View");
        _listView = ListView.Create<_CommanderLvUpItem>(_root);
    }

    public override bool SkipWhenCloseAll()
    {
        return true;
    }

    protected override void OnCreate()
    {
        _listView.Clear();
        // The feature list is filled in Show with the features of the new level.
        _featureList = new List<cfg_lv_feature>();
        this.Dirty = false;
        InitEvent();
    }

    private void InitEvent()
    {
    }

    protected override void OnClose()
    {
    }

    public void Show()
    {
        int lv = Uinfo.Instance.Player.Info.ulevel;
        _featureList = Cfg.LvFeature.GetFeaturesOfLv(lv);
        // The header joins both translated parts with the number, e.g. level 12 gives the
        // translated "Commander" followed by "Lv.12".
        _userLv.text = Lang.Get("指挥官") + Lang.Get("Lv.") + lv;
       
        this._listView.Clear();
        // A null or empty feature list closes the dialog at once, so an empty popup is never left
        // open.
        if (_featureList == null || _featureList.Count <= 0)
        {
            this.Close();
            return;
        }

        for (int i = 0; i < _featureList.Count; i++)
        {
            _CommanderLvUpItem item = this._listView.AddItem<_CommanderLvUpItem>();
            item.RefreshUI(_featureList[i]);
        }
    }

    IEnumerator DoDelay(float delay, System.Action callback)
    {
        yield return new WaitForSeconds(delay);
        if (callback != null)
            callback();
    }

    void Delay(float delay, System.Action callback)
    {
        // Unity cannot start a coroutine on an inactive object, so while inactive the callback is
        // dropped and never runs.
        if (gameObject.activeInHierarchy) StartCoroutine(DoDelay(delay, callback));
    }
}
