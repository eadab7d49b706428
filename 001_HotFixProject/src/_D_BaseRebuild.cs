/*
 * Pops up the base-rebuild reward. OnShow closes the dialog when no rebuild count remains;
 * otherwise RefreshUi sets the title and text by rebuild type and lists every RewardList entry.
 * The claim button and the background image both call GetAward, and a shared _clicked flag stops a
 * second request while one is pending. The overrides keep the dialog off full screen and
 * unblurred, and mark it to be skipped when all dialogs close.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class _D_BaseRebuild : Dialog
{
    private Text _contentText;
    private Text _titleText;
    private Button _getBtn;
    private Button _maskBtn;
    private ListView _listView;
    private Transform _root;
    /// <summary>
    /// Set on the first tap and reset only in GetAward's callback; until then every tap on either
    /// control is ignored.
    /// </summary>
    private bool _clicked = false;

    public override bool IsFullScreen() { return false; }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    public override bool SkipWhenCloseAll()
    {
        return true;
    }

    protected override void OnCreate()
    {
        InitListener();
    }

    public void OnShow()
    {
        if (Uinfo.Instance.BaseRebuild.GetBaseRebuildCount() <= 0)
        {
            Close();
            return;
        }
        RefreshUi();
    }

    public void RefreshUi()
    {
        // Clears the list first so that repeated refreshes do not duplicate rows.
        _listView.Clear();
        _getBtn.gameObject.SetActive(true);
        int type = Uinfo.Instance.BaseRebuild.Info.type;
        // The player's state value picks both the colour and the state name in the body text.
        int st = Uinfo.Instance.Player.Info.ustate;
        switch (type)
        {
            case 1:
                _titleText.text = Lang.Get("基地重建");
                _contentText.text = string.Format(Lang.Get("指挥官，敌军成功攻破了我们的基地，<Color={0}>{1}</Color>准备了一些援助物资，来帮助我们重建家园！"), _ColorConfig.GetStateColor(st), GameText.GetStateName(st));
                break;
            case 2:
                _titleText.text = Lang.Get("高级基地重建");
                _contentText.text = string.Format(Lang.Get("指挥官，敌军攻破了我们的基地，<Color={0}>{1}</Color>为我们准备了一些高级援助物资，每次升级军港都能增加一次高级重建家园的权利。"), _ColorConfig.GetStateColor(st), GameText.GetStateName(st));
                break;
            // Any type other than 1 or 2 throws here, before the reward list is filled.
            default:
                throw new System.Exception("Undefiend BaseRebuild type: " + type);
                
        }
        
        List<RewardItem> list = Uinfo.Instance.BaseRebuild.RewardList;
        for (int i = 0; i < list.Count; i++)
        {
            _listView.AddItem<_BaseRebuildItem>().Refresh(list[i]);
        }
    }

    void InitListener()
    {
        _getBtn.onClick.SetListener(delegate
        {
            if (_clicked)
            {
                return;
            }
            _clicked = true;
            Uinfo.Instance.BaseRebuild.GetAward(() =>
            {
                _clicked = false;
                _getBtn.gameObject.SetActive(false);
                Close();
            });
        });
        // Tapping the background claims the reward exactly as the button does, so dismissing the
        // popup also collects.
        _maskBtn.onClick.SetListener(delegate
        {
            if (_clicked)
            {
                return;
            }
            _clicked = true;
            Uinfo.Instance.BaseRebuild.GetAward(() =>
            {
                _clicked = false;
                _getBtn.gameObject.SetActive(false);
                Close();
            });
        });
    }

    protected override void InitRef()
    {
        _contentText = transform.Find<Text>("content/ContentText");
        _titleText = transform.Find<Text>("content/TittleText");
        _getBtn = transform.Find<Button>("content/Button");
        _maskBtn = transform.Find<Button>("Image");
        _root = transform.Find<Transform>("content/ScrollView");
        // Built after _root is found; each row is a _BaseRebuildItem refreshed with one
        // RewardItem.
        _listView = ListView.Create<_BaseRebuildItem>(_root);
    }
}
