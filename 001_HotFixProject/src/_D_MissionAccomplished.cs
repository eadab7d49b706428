/*
 * Pop-up that marks either a finished dismantle or a finished mission and lists its rewards. Both
 * OnShow overloads clear the previous reward rows, stop pending coroutines, set the titles and
 * build new rows with ReadReward from an item string. They then play a scale-in and start the star
 * effect after a short delay. The get button differs: after a dismantle it shows the rewards and
 * closes, and after a mission it asks the mission data to claim the reward by tid and closes.
 * Close-all skips this dialog, and it draws no blurred background.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_MissionAccomplished : Dialog
{
    private Button _btnGetReward;
    private Text _getReward;
    private Text _textMissionType;
    private Text _textMissionDesc;
    private Text _textTitle;
    private HorizontalLayoutGroup _grid;

    private GameObject _itemPref;

    private GameObject _effect;

    private Transform _root;
    /// <summary>
    /// Gold is (255, 204, 0) scaled into 0 to 1, and it is used for the names of reward rows whose
    /// item id is 10.
    /// </summary>
    private Color _goldColor, _normalColor;

    private P_Mission _missionInfo;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _btnGetReward = transform.FindButton("Main/ButtonGet");
        _getReward = transform.Find<Text>("Main/ButtonGet/Text");

        _textMissionType = transform.FindText("Main/Text/TextType");
        _textMissionDesc = transform.FindText("Main/Text/TextDesc");
        _textTitle = transform.FindText("Main/Text_Title");
        _grid = transform.Find<HorizontalLayoutGroup>("Main/ScrollRect/ViewPoint/ItemGrid");
        _itemPref = transform.Find<Transform>("Main/ItemPref").gameObject;
        _effect = transform.Find<Transform>("Main/PFB_D_MissionAccomplished_ani").gameObject;
        _root = transform.Find<RectTransform>("Main");

        _goldColor = new Color(255 / 255f, 204 / 255f, 0f, 255 / 255f);
        _normalColor = new Color(0, 204, 255 / 255f, 255 / 255f);
    }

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
    }

    /// <summary>
    /// 拆解完成。
    /// </summary>
    /// <param name="info"></param>
    public void OnShow(P_ResolveReward info)
    {
        _getReward.text = Lang.Get("领取");
        _textTitle.text = Lang.Get("拆解完成");
        Game.Instance.AudioManager.PlaySound(AudioType.UI, 11, 1f, 0f, 0f, 1f, true);
        //刷新物品
        for (int i = _grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(_grid.transform.GetChild(i).gameObject);
        }
        _effect.SetActive(false);
        // Cancels an effect delay still pending from a previous show, so the star effect cannot
        // switch on early in the new animation.
        StopAllCoroutines();

        _textMissionDesc.text = string.Empty;
        _textMissionType.text = Lang.Get("拆解获得");

        // Dismantle rewards come straight from the reply data, while mission rewards come from the
        // mission config.
        ReadReward(info.get_items);
        //打开动画
        _root.localScale = Vector3.one * 0.4f;
        _root.DOScale(1f, 0.3f);
        Delay(0.1f, () =>
        {
            //星星旋转动画
            _effect.SetActive(true);
        });

        _btnGetReward.onClick.SetListener(() =>
        {
            MessageManager.ShowRewards(info.get_items);
            this.Close();
        });
    }

    /// <summary>
    /// 成就，任务完成
    /// </summary>
    /// <param name="info"></param>
    public void OnShow(P_Mission info)
    {
        _getReward.text = Lang.Get("领取奖励");
        _textTitle.text = Lang.Get("完成任务");

        Game.Instance.AudioManager.PlaySound(AudioType.UI, 11, 1f, 0f, 0f, 1f, true);
        //刷新物品
        for (int i = _grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(_grid.transform.GetChild(i).gameObject);
        }
        _effect.SetActive(false);
        StopAllCoroutines();

        // Kept in a field so the claim button uses the mission from the most recent show.
        _missionInfo = info;
        cfg_mission data = Cfg.Mission.GetData(info.tid);
        _textMissionType.text = string.Format("[{0}]", info.GetTypeString());
        _textMissionDesc.text = Cfg.Mission.GetName(info.tid);

        ReadReward(data.reward);
        //打开动画
        _root.localScale = Vector3.one * 0.4f;
        _root.DOScale(1f, 0.3f);
        Delay(0.1f, () =>
        {
            //星星旋转动画
            _effect.SetActive(true);
        });

        _btnGetReward.onClick.SetListener(() =>
        {
            // The reply callback does nothing, and the dialog closes without waiting for it.
            Uinfo.Instance.Mission.GetReward(_missionInfo.tid, (reward) => { });
            this.Close();
        });
    }

    private IEnumerator DoDelay(float delay, Action callback)
    {
        yield return new _WaitForSeconds(delay);
        if (callback != null)
            callback();
    }

    private void Delay(float delay, Action callback)
    {
        // A coroutine cannot run on an inactive object, so when the dialog is hidden the callback
        // is dropped, not queued.
        if (gameObject.activeInHierarchy)
            StartCoroutine(DoDelay(delay, callback));
    }

    private void ReadReward(string rewardStr)
    {
        var arr = GlobalUtils.ParseItem4(rewardStr);
        //为了排版居中好看，根据物品的个数调整grid的pivot
        if (arr.Length < 5)
        {
            _grid.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        }
        else
        {
            _grid.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
        }
        for (int i = 0; i < arr.Length; i++)
        {
            GameObject rewardInst = Instantiate(_itemPref, _grid.transform);
            rewardInst.transform.localScale = Vector3.one;
            rewardInst.SetActive(true);
            Image icon = rewardInst.transform.Find("Icon").GetComponent<Image>();
            Text count = rewardInst.transform.Find("CountText").GetComponent<Text>();
            Text name = rewardInst.transform.Find("NameText").GetComponent<Text>();
            // The detail helper is bound to the Icon child. The same display item then supplies
            // the icon, the "x"-prefixed count and the name.
            _PrizeItemDetail detail = PrzDetail.Create(rewardInst.transform.Find<Transform>("Icon"));
            IItemForShow item = ItemHelper.CreateItemForShow(arr[i].id, arr[i].count, arr[i].rate);
            detail.Refresh(item);
            icon.sprite = item.GetIcon();
            count.text = "x" + GLobal.NumFormat(item.GetCount());
            name.text = item.GetName();
            name.color = arr[i].id == 10 ? _goldColor : _normalColor;
        }
    }
}
