/*
 * Two reusable list rows for the state screens. _StateMissionItem shows one state mission.
 * OnCreate caches the title, the Go and Get buttons, two fly effects and three reward slots once.
 * OnShow fills them from the mission config and the server record, wires the buttons, and fills
 * the slots from reward_res first and then reward_other. A claim checks warehouse capacity, marks
 * the mission claimed locally and plays a fly tween; the reward request is sent only when that
 * tween completes. _StateStorageListItem shows one stored item's icon with its stock, capacity and
 * exchange amount.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 国家势力任务项页面管理
/// </summary>
public class _StateMissionItem : ListItem
{

    private Text _txtTitle;
    private Button _btnGo;
    private Button _btnGet;
    private Text _txtGet;

    private GameObject[] Reward;
    private Image[] _iconsReward;
    private Image[] _iconsQua;
    private Text[] _textCount;
    private Text[] _textName;
    private Button[] _showTip;

    /// <summary>
    /// These are the local targets of the crystal and metal fly effects for row 0. The claim tween
    /// adds 270 on y for each row index.
    /// </summary>
    private readonly Vector3 _cryPos = new Vector3(290f, 300f, 0f);
    private readonly Vector3 _matPos = new Vector3(153f, 255f, 0f);

    private GameObject _effectCry;
    private GameObject _effectMat;

    /// <summary>
    /// Holds the running claim animation so that a later click can kill it before a new one is
    /// built.
    /// </summary>
    private Sequence _tweenSeq;


    public override void OnCreate()
    {
        _txtTitle = transform.Find<Text>("Busy/Title", true);
        _btnGo = transform.Find<Button>("Busy/ButtonGo", true);
        _btnGet = transform.Find<Button>("Busy/ButtonGet", true);
        _txtGet = transform.Find<Text>("Busy/ButtonGet/Text", true);
        // The two fly effects are children of reward slots 01 and 02. OnShow hides them and moves
        // them back to local zero.
        _effectCry = transform.Find("Busy/Icon/01/PFB_StateMission_particle_fly").gameObject;
        _effectMat = transform.Find("Busy/Icon/02/PFB_StateMission_particle_fly").gameObject;
        // There are three reward slots, Icon/01 to Icon/03, and each starts hidden. Every per-slot
        // array below uses the same index 0 to 2 for the same slot.
        Reward = new GameObject[3];
        for (int i = 0; i < Reward.Length; i++)
        {
            Reward[i] = transform.Find("Busy/Icon/0" + (i + 1)).gameObject;
            Reward[i].SetActive(false);
        }
        _iconsReward = new Image[3];
        for (int i = 0; i < _iconsReward.Length; i++)
        {
            _iconsReward[i] = transform.Find<Image>("Busy/Icon/0" + (i + 1) + "/Icon", true);
        }
        _iconsQua = new Image[3];
        for (int i = 0; i < _iconsQua.Length; i++)
        {
            _iconsQua[i] = transform.Find<Image>("Busy/Icon/0" + (i + 1) + "/Image", true);
        }
        _textCount = new Text[3];
        for (int i = 0; i < _textCount.Length; i++)
        {
            _textCount[i] = transform.Find<Text>("Busy/Icon/0" + (i + 1) + "/TextCount", true);
        }
        _textName = new Text[3];
        for (int i = 0; i < _textName.Length; i++)
        {
            _textName[i] = transform.Find<Text>("Busy/Icon/0" + (i + 1) + "/TextName", true);
        }
        _showTip = new Button[3];
        for (int i = 0; i < _textCount.Length; i++)
        {
            // The slot's Icon object is bound both as an Image above and as the Button that
            // SetInfo wires to the item tip.
            _showTip[i] = transform.Find<Button>("Busy/Icon/0" + (i + 1) + "/Icon", true);
        }

    }
    public void OnShow(P_StateMission missionInfo, int index)
    {
        // Hide both effects and move them back to their slot origin on every bind. Otherwise an
        // earlier claim tween's end position would carry over to the next mission shown in this
        // row.
        _effectCry.SetActive(false);
        _effectMat.SetActive(false);
        _effectCry.transform.localPosition = Vector3.zero;
        _effectMat.transform.localPosition = Vector3.zero;
        cfg_state_mission _mission = Cfg.StateMission.GetData(missionInfo.tid);
        _txtTitle.text = _mission.mission_desc;
        // Missions with a target count get a progress suffix. For example, do_number 3 and
        // need_count 10 give "(3/10)" with the 3 in green.
        if (_mission.need_count > 0)  _txtTitle.text += "   (<Color=#00ff00>" + missionInfo.do_number + "</Color>/" + _mission.need_count + ")";
        _txtGet.text = missionInfo.get_reward == 1 ? Lang.Get("已领取") : Lang.Get("领取奖励");
        // Finished missions show Get and unfinished ones show Go. Get stays visible but is
        // disabled once get_reward is 1.
        _btnGet.gameObject.SetActive(missionInfo.finished == 1);
        _btnGo.gameObject.SetActive(missionInfo.finished == 0);
        _btnGet.interactable = missionInfo.get_reward == 0;
        UguiExtension.SetListener(_btnGet.onClick, () =>
        {
            // Kill(false) stops the previous sequence without completing it, so that sequence's
            // OnComplete reward request is not sent.
            if (_tweenSeq != null)
            {
                _tweenSeq.Kill(false);
            }
            P_StateStore store = Uinfo.Instance.StateStore.GetStoreStatu();
            cfg_lv_state stateLv = Cfg.State.GetStateLvData(Uinfo.Instance.State.Info.state_lv);
            // The claim is refused if either the crystal stock or the metal stock has reached the
            // cap for the player's current state level.
            if (store.store_crystal >= stateLv.store_crystal || store.store_metal >= stateLv.store_metal)
            {
                Alert.Ok(Lang.Get("势力仓库已满，无法领取势力任务奖励"));
                return;
            }
            // The button is disabled, the mission is marked claimed locally and the refresh event
            // is broadcast before any server call. The request itself waits for the tween.
            _btnGet.interactable = false;
            missionInfo.get_reward = 1;
            EventCenter.Instance.RefreshStateMissionState.Broadcast();
            _effectCry.SetActive(true);
            _effectMat.SetActive(true);
            _tweenSeq = DOTween.Sequence();
            // Both effects fly at the same time for 1.3 s with different eases. The row index
            // moves the target 270 up per row, so index 2 sends crystal to (290, 840, 0).
            _tweenSeq.Join(_effectCry.transform.DOLocalMove(_cryPos + new Vector3(0, index * 270, 0), 1.3f).SetEase(Ease.InOutElastic)).Join(_effectMat.transform.DOLocalMove(_matPos +  new Vector3(0, index * 270, 0), 1.3f).SetEase(Ease.InBounce));
            _tweenSeq.OnComplete(() => {
	            // The request sends the mission tid as JSON and runs only from the tween's
	            // completion callback.
	            Rpc.SendWithTouchBlocking<P_MissionReward>("getStateMissionReward", Json.ToJsonString(missionInfo.tid), (P_MissionReward data) =>
	            {
	                MessageManager.Show(Lang.Get("资源已存入势力仓库"));
	                // Rewards become a comma-separated list of "id|count" entries. Only
	                // non-resource ids are added to the player's items here; resource ids are
	                // skipped.
	                string itemStr3 = GlobalUtils.ToItemStr3(data.get_items);
	                var strs = itemStr3.Split(',');
	                foreach (var item in strs)
	                {
	                    if (!DataItem.IsRes(int.Parse(item.Split('|')[0])))
	                        Uinfo.Instance.AddItem(item);
	                }
	                // If the mission dialog is open, it is shown again so that it reflects the
	                // claimed state.
	                if (DialogManager.IsDialogShown("_D_StateMission"))
	                {
	                    var dialog = DialogManager.GetInstanceOfDialog<_D_StateMission>();
	                    if (dialog != null)
					        dialog.OnShow();
	                }				
	            });
	        });
        });
        UguiExtension.SetListener(_btnGo.onClick, () =>
        {
            // Go runs the custom flow stored in the mission config's click field.
            MissionUtils.DoCustomFlow(_mission.click);
        });
        int index2 = 0;
        // reward_res holds comma-separated "id|count" entries, each filling the next slot from 0.
        // After the loop, index2 equals the number of slots used.
        string[] strReward = _mission.reward_res.Split(',');
        for (int i = 0; i < strReward.Length; i++)
        {
            string[] temp = strReward[i].Split('|');
            int id = int.Parse(temp[0]);
            int count = int.Parse(temp[1]);
            Reward[i].SetActive(true);
            IItemForShow itemForShow = ItemHelper.CreateItemForShow(id, count);
            _iconsReward[i].sprite = itemForShow.GetIcon();
            _iconsQua[i].sprite = Cfg.Item.GetItemQuaIconById(id);
            _textCount[i].text = "x" + count;
            _textName[i].text = Cfg.Item.GetItemName(id);
            SetInfo(id, count, i);
            index2 = i + 1;
        }
        if (!string.IsNullOrEmpty(_mission.reward_other))
        {
            string[] str2Reward = _mission.reward_other.Split(',');
            // reward_other continues where reward_res stopped. With two reward_res entries, index2
            // is 2 and the first reward_other entry lands in slot 2. The two lists together must
            // fit the three slots.
            for (int i = index2; i - index2 < str2Reward.Length; i++)
            {
                string[] temp = str2Reward[i - index2].Split('|');
                int id = int.Parse(temp[0]);
                int count = int.Parse(temp[1]);
                Reward[i].SetActive(true);
                IItemForShow itemForShow = ItemHelper.CreateItemForShow(id, count);
                _iconsReward[i].sprite = itemForShow.GetIcon();
                _iconsQua[i].sprite = Cfg.Item.GetItemQuaIconById(id);
                _textCount[i].text = "x" + count;
                _textName[i].text = Cfg.Item.GetItemName(id);
                SetInfo(id, count, i);
            }
            // Any slot past both lists is hidden, so a reused row does not keep stale rewards.
            for (int i = index2 + str2Reward.Length; i < Reward.Length; i++)
            {
                Reward[i].SetActive(false);
            }
        }
        else
        {
            // Unused slots are hidden here as well.
            for (int i = index2; i < Reward.Length; i++)
            {
                Reward[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Binds the icon button of slot index to open the item tip for this id and count, placed at
    /// that slot icon's world position. OnShow calls it once per filled slot.
    /// </summary>
    private void SetInfo(int id, int count, int index)
    {
        UguiExtension.SetListener(_showTip[index].onClick, () =>
        {
            DialogManager.Show<_D_ItemTip>().OnShow(id, count, _iconsReward[index].transform.position);
        });
    }
}



/// <summary>
/// A row of the state storage list. Its widgets are looked up by name in the ObjectGroup on the
/// same object.
/// </summary>
public class _StateStorageListItem : ListItem
{
    private ObjectGroup UI;
    private Image Icon;
    private Text Have;
    private Text Max;
    private Text Exchange;
    public override void OnCreate() {
        UI = transform.gameObject.GetComponent<ObjectGroup>();
        Icon = UI.Get<Image>("Icon");
        Have = UI.Get<Text>("Have");
        Max = UI.Get<Text>("Max");
        Exchange = UI.Get<Text>("Exchange");
    }

    public void SetInfo(int id, int have, int max, int exchange)
    {
        string ItemName = Cfg.Item.GetItemName(id);
        Icon.sprite = Cfg.Item.GetItemIcon(id);
        // The format puts the item name before the label. With name N and label L, the result is N
        // + L + ":" + have; the capacity line below follows the same pattern.
        Have.text = string.Format("{1}{0}:{2}", Lang.Get("储量"), ItemName, have);
        Max.text = string.Format("{1}{0}:{2}", Lang.Get("容量"), ItemName, max);
        // The name argument is empty, so this line is only the label, a colon and the exchange
        // amount.
        Exchange.text = string.Format("{1}{0}:{2}", Lang.Get("兑换数量"),"", exchange);
    }
}
