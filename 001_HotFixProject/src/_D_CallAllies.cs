/*
 * Dialog for starting a summon, or answering another player's summon, on a planet. OnShow stores
 * the planet, blanks the texts and asks the server for summon info keyed by the planet's cqr_uid.
 * The reply lands in SetCallAlliesInfo, which stores _sumninfo and _freeWarpMaxCount and switches
 * between the summoner view (the current user is cqr_uid) and the responder view. DoCallAllies and
 * DoCallAllies_send read that stored state, so they rely on the reply having arrived. Update, run
 * through IUpdate, keeps the remaining-time text current while a summon is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_CallAllies : Dialog, IUpdate {
    private Button _btnCallAllies;
    private Button _btnHeedCall;
    private Button _btnAddItems;
    private GameObject _modCostItem;
    private GameObject _itemCost;
    private GameObject _freeCost;

    private Text _txtMaxTime;
    private Text _txtPlayerCount;
    private Text _txtCostItem;
    private Text _txtLastTime;
    private Text _txtTitle;


    /// <summary>
    /// Free summons allowed for the player's uchief; it is compared with do_free_count to decide
    /// whether a summon costs items.
    /// </summary>
    private int _freeWarpMaxCount;

    private P_WorldUnitInfo _planetInfo;
    private P_SummonsInfo _sumninfo;


    //发起召唤
    private void DoCallAllies_send() {
        // Only the first comma-separated cost entry is read, taking the count from its "id|count"
        // form; the bag checks below use item 11000.
        var coststr = _sumninfo.cost_items.Split(',')[0];
        int costItemNum = int.Parse(coststr.Split('|')[1]);
        // While free summons remain the cost is zero, so the shortfall branch below cannot be
        // taken.
        if (_freeWarpMaxCount > _sumninfo.do_free_count) {
            costItemNum = 0;
        }
        var myitemnum = Uinfo.Instance.Bag.GetItemCount(11000);
        if (myitemnum < costItemNum) {
            // Example: a cost of 3 with 1 owned gives lackNum 2, and a gold price of 50 per item
            // makes needGold 100.
            int lackNum = costItemNum - (int)myitemnum;
            int needGold = Cfg.ShopItem.GetItemGoldPrice(11000) * lackNum;
            // With prompt flag 25 off, the gold check runs and the request is sent with 0 without
            // asking; with it on, a yes/no alert shows the gold cost first.
            if (!Uinfo.Instance.Prompt.GetValue(25)) {
                if (new ItemGold(needGold).CheckWithFalseHandle(null)) {
                    Rpc.Send<singSummonsData>("singsSummons", Json.ToJsonString(0), (data) => {
                        Alert.Ok(Lang.TranslateJsonString(data.desc));
                        WorldTrigger.Inst.SetWorldUpdate(true);
                        Close();
                    });
                }
            } else {
                int index = 25;
                bool value = Uinfo.Instance.Prompt.GetValue(index);
                var yesNoAlert = Alert.YesNo(string.Format(Lang.Get("低级迁移基地数量不足，是否需要花费{0}氪晶购买{1}个低级迁移基地？"), needGold, lackNum), needGold, value);
                yesNoAlert.SetYesCallback(() => {
                    if (new ItemGold(needGold).CheckWithFalseHandle(null)) {
                        Rpc.Send<singSummonsData>("singsSummons", Json.ToJsonString(1), (data) => {
                            TO_Report.Inst.PlaySound(10007);
                            // The reply handler deducts needGold locally and removes all myitemnum
                            // owned copies from the bag.
                            Uinfo.Instance.Player.AddGold(-needGold);
                            if (myitemnum > 0) {
                                Uinfo.Instance.Bag.AddItem(11000, (int)-myitemnum);
                            }
                            Alert.Ok(Lang.TranslateJsonString(data.desc));
                            WorldTrigger.Inst.SetWorldUpdate(true);
                            Close();
                        });
                    }
                    yesNoAlert.Close();
                }).SetNoCallback(() => {
                });
            }
        } else {
            // Enough items or a free summon: the request is sent with no argument, and on reply
            // costItemNum is taken from the bag only if the player owned any.
            Rpc.Send<singSummonsData>("singsSummons", Json.ToJsonString(), (data) => {
                TO_Report.Inst.PlaySound(10007);
                Alert.Ok(Lang.TranslateJsonString(data.desc));
                if (myitemnum > 0) {
                    Uinfo.Instance.Bag.AddItem(11000, -costItemNum);
                }
                WorldTrigger.Inst.SetWorldUpdate(true);
                Close();
            });
        }
    }
    private void DoCallAllies() {
        // Summons used today at or above the limit end here with an alert.
        if (_sumninfo.do_count >= _sumninfo.max_times) {
            Alert.Ok(Lang.Get("指挥官，今日召唤次数已用完，无法发起召唤"));
            return;
        }
        // A free summon is sent at once; a paid one first asks for confirmation, showing the cost,
        // max players and today's count.
        if (_sumninfo.do_free_count < _freeWarpMaxCount) {
            DoCallAllies_send();
        } else {
            var yesNo = Alert.YesNo(string.Format(Lang.Get("使用{0}，\n召唤{1}名队友降临本星域。\n（今日次数:{2}/{3}）"),
                WorldUtils.ItemStrToDesc(_sumninfo.cost_items),
                _sumninfo.max_players,
                _sumninfo.do_count,
                _sumninfo.max_times));
            yesNo.SetYesCallback(() => {
                yesNo.Close();
                DoCallAllies_send();
            });
        }
    }

    private void SetCallAlliesInfo(P_SummonsInfo sumninfo) {
        _sumninfo = sumninfo;

        // Remaining summons are max_times minus do_count, e.g. 3 of 5 used shows 2.
        _txtMaxTime.text = string.Format(Lang.Get("今日剩余召唤次数：") + "<Color=#00ff00ff>{0}</Color>", -_sumninfo.do_count + _sumninfo.max_times);
        // An sms_ets in the future means a summon is running: the start button is hidden and the
        // count shows open places, e.g. max_players 5 and sms_count 2 give "3/5".
        if (_planetInfo.sms_ets > TimeManager.ServerTimestamp) {
            _btnCallAllies.gameObject.SetActive(false);
            _txtLastTime.gameObject.SetActive(true);
            _txtPlayerCount.text = string.Format(Lang.Get("本次召唤人数：") + "<Color=#ffff66ff>{0}/{1}</Color>", _sumninfo.max_players - _planetInfo.sms_count, _sumninfo.max_players);
        } else {
            _btnCallAllies.gameObject.SetActive(true);
            _txtLastTime.gameObject.SetActive(false);
            _txtPlayerCount.text = string.Format(Lang.Get("最大召唤人数：") + "<Color=#ffff66ff>{0}</Color>", _sumninfo.max_players);
        }

        // Anyone but the planet's cqr_uid gets the respond button and loses the daily-count and
        // cost rows.
        if (_planetInfo.cqr_uid != User.Uid) {
            _btnHeedCall.gameObject.SetActive(true);
            _txtTitle.text = Lang.Get("响应召唤");
            _txtMaxTime.gameObject.SetActive(false);
            _modCostItem.gameObject.SetActive(false);
        } else {
            _btnHeedCall.gameObject.SetActive(false);
            _txtTitle.text = Lang.Get("发起召唤");
            _txtMaxTime.gameObject.SetActive(true);
            _modCostItem.gameObject.SetActive(true);
        }
        _freeWarpMaxCount = Cfg.ChiefRights.GetFreeGroupWarpCount(Uinfo.Instance.Player.Info.uchief);
        if (_sumninfo.do_free_count < _freeWarpMaxCount) {
            _freeCost.SetActive(true);
            _itemCost.SetActive(false);
        } else {
            _freeCost.SetActive(false);
            _itemCost.SetActive(true);
            P_Item item = new P_Item();
            // Parses cost_items as "id|count"; the owned count is shown red when below the cost
            // and green otherwise.
            var cc1 = _sumninfo.cost_items.Split('|');
            item.id = int.Parse(cc1[0]);
            item.count = int.Parse(cc1[1]);
            int haveCount = (int)Uinfo.Instance.Bag.GetItemCount(item.id);
            if (item.count > haveCount) {
                _txtCostItem.text = string.Format("<Color=#00ccffff>{0}</Color><Color=#ff3333ff>{1}</Color>/ {2}", Cfg.Item.GetItemName(item.id), haveCount, item.count);
            } else {
                _txtCostItem.text = string.Format("<Color=#00ccffff>{0}</Color><Color=#00ff00ff>{1}</Color>/ {2}", Cfg.Item.GetItemName(item.id), haveCount, item.count);
            }
        }
    }

    public void Update() {
        if (_planetInfo != null) {
            // Once sms_ets passes, the text falls back to a single space.
            if (_planetInfo.sms_ets > TimeManager.ServerTimestamp) {
                _txtLastTime.text = string.Format(Lang.Get("本次召唤持续时间：") + "<Color=#00ff00ff>{0}</Color>", WorldUtils.getLastTime(_planetInfo.sms_ets));
            } else {
                _txtLastTime.text = " ";
            }
        }
    }

    protected override void InitRef() {
        _itemCost = UI.Get<GameObject>("_itemCost");
        _freeCost = UI.Get<GameObject>("_freeCost");

        _btnCallAllies = UI.Get<Button>("_btnCallAllies");
        _btnHeedCall = UI.Get<Button>("_btnHeedCall");
        _btnAddItems = UI.Get<Button>("_btnAddItems");
        _btnAddItems.gameObject.SetActive(false);

        _modCostItem = UI.Get<Transform>("_modCostItem").gameObject;
        _txtCostItem = UI.Get<Text>("_txtCostItem");
        _txtMaxTime = UI.Get<Text>("_txtMaxTime");
        _txtPlayerCount = UI.Get<Text>("_txtPlayerCount");
        _txtTitle = UI.Get<Text>("_txtTitle");
        _txtLastTime = UI.Get<Text>("_txtLastTime");
        _btnCallAllies.onClick.AddListener(DoCallAllies);
        // Responding asks for confirmation, then closes the alert and this dialog before sending
        // acceptSummons with the planet id; the planet id returned is turned into a world position
        // for the message.
        _btnHeedCall.onClick.AddListener(() => {
            var yesNoDlg = Alert.YesNo(Lang.Get("响应召唤将迁移基地至该星域的随机位置,是否确定？"));
            yesNoDlg.SetYesCallback(() => {
                yesNoDlg.Close();
                Close();
                Rpc.Send<int>("acceptSummons", Json.ToJsonString(_planetInfo.planet_id), (pid) => {
                    MessageManager.Show(string.Format(Lang.Get("指挥官，基地已迁移至{0}"), WorldPositionCul.PlanetId_to_WorldPos_String(pid)));
                });
            }).SetNoCallback(() => {
            });
        });
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
    }

    public void OnShow(P_WorldUnitInfo planetInfo) {
        _planetInfo = planetInfo;

        // Single spaces clear the texts left from a previous show while getSummonsInfo is pending.
        _txtLastTime.text = " ";
        _txtCostItem.text = " ";
        _txtMaxTime.text = " ";
        _txtPlayerCount.text = " ";
        Rpc.Send<P_SummonsInfo>("getSummonsInfo", Json.ToJsonString(_planetInfo.cqr_uid), SetCallAlliesInfo);
    }


}
/// <summary>
/// Reply of singsSummons; desc is translated and shown in the Ok alert.
/// </summary>
class singSummonsData {
    public string desc;
    public int cost;
}
