/*
 * Dialog page for a resource mine that loads mining data from the server and ticks it down each
 * frame. SetFunction resets texts and buttons, sets _resInfo to null and sends getResCollectInfo.
 * The reply fills _resInfo and the texts, then shows one button: call-back for the user's own
 * mine, attack for another player's, or harvest for an unoccupied one. Update reads _resInfo, so
 * it does nothing between the request and its reply. The attack and harvest clicks both go through
 * DoAttack, which checks occupation and the occupation quota before opening the fleet dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_Res :_PlanetPage,IUpdate
{
    Button _btnHarvest;
    Button _btnCallBack;
    Button _btnAttack;

    Text _txt_ResCount;
    Text _txt_ResTime;
    Text _txt_playerName;

    Text _text_res_left;
    Text _txt_res_desc;

    /// <summary>
    /// Shared between SetFunction, its reply, the click handlers and Update; it is null only while
    /// a getResCollectInfo reply is pending.
    /// </summary>
    P_ResHarvest _resInfo;
    /// <summary>
    /// Holds whatever sprite the call-back button had when SetButtonClick ran, and is later passed
    /// as the harvest button's default sprite.
    /// </summary>
    private Sprite _defaultS_Harvest;

    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnHarvest = UI.Get<Button>("_btnHarvest");
        _btnCallBack = UI.Get<Button>("_btnCallBack");
        _btnAttack = UI.Get<Button>("_btnAttack");

        _txt_ResCount= UI.Get<ObjectGroup>("_infoMod").Get<Text>("_txt_ResCount");
        _txt_ResTime = UI.Get<Text>("_txt_ResTime");
        _txt_playerName = UI.Get<Text>("_txt_playerName");

        _text_res_left = UI.Get<Text>("_text_res_left");
        _txt_res_desc = UI.Get<Text>("_txt_res_desc");
        _resInfo = new P_ResHarvest();//作为初始值，防止出错
    }

    /// <summary>
    /// SetFunction turns the harvest and attack buttons on only inside its reply handler, after
    /// _resInfo is assigned, so the quota fields are filled when this runs.
    /// </summary>
    void DoAttack()
    {
        string title = "";
        if (!string.IsNullOrEmpty(GetPlanetInfo().in_res_uname))
        {
            title = Lang.Get("目标已被其他指挥官占领，是否派遣舰队前往攻占？");
            var ab = Alert.YesNo(title);
            ab.SetYesCallback(() =>
            {
                DialogManager.Show<_D_FleetAction_base>().OnShowRes(GetPlanetInfo(), _resInfo);
                Close();
                ab.Close();
            });
        }
        else
        {
            // Quota check: for example, max_cqr 3 and cur_cqr 3 blocks a new occupation, while
            // cur_cqr 2 opens the fleet dialog.
            if (_resInfo.max_cqr <= _resInfo.cur_cqr)
            {
                Alert.Ok(string.Format(Lang.Get("抱歉，您最多只能占领{0}座资源矿，无法占领更多了。"), _resInfo.max_cqr));
            }
            else
            {
                DialogManager.Show<_D_FleetAction_base>().OnShowRes(GetPlanetInfo(), _resInfo);
                Close();
            }
            return;
        }
    }


	/// <summary>
	/// Harvest and attack share this handler; which case applies depends only on in_res_uname and
	/// the quota.
	/// </summary>
	void Attack()
	{
		DoAttack ();

	}

    void callResBack()
    {
        // The remaining quota is filled into the message, for example max_cqr 5 minus cur_cqr 2
        // gives 3.
        var ali= Alert.YesNo(Lang.Get("是否放弃该资源矿，放弃后将立刻获得已开采的资源，您还可以占领{0}个资源矿。"), _resInfo.max_cqr - _resInfo.cur_cqr);

        ali.SetYesCallback(delegate() {
            Rpc.SendWithTouchBlocking("giveUpResCastle", Json.ToJsonString(GetPlanetInfo().planet_id), (data) =>
            {
                ali.Close();
                // A first reply element of 1 means the mine was given up, so the world is flagged
                // for update and the page closes; otherwise the second element is a translatable
                // error text.
                if ((int)data[0] == 1)
                {
                    WorldTrigger.Inst.SetWorldUpdate(true);
                    Close();
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                }
            });
        });
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnHarvest.onClick.AddListener(Attack);
        _btnAttack.onClick.AddListener(Attack);

        _btnCallBack.onClick.AddListener(callResBack);

        _defaultS_Harvest = _btnCallBack.image.sprite;
    }

    /// <summary>
    /// 每次更新之前都要先清除掉之前的状态
    /// </summary>
    void CleanUI()
    {
        // Each of the three action buttons is hidden here, and the reply handler re-enables at
        // most one of them.
        _btnHarvest.gameObject.SetActive(false);
        _btnCallBack.gameObject.SetActive(false);
        _btnAttack.gameObject.SetActive(false);
    }

    public override void SetFunction()
    {
        _txt_playerName.text = string.Format("{0}：{1}", Lang.Get("开采中"), Lang.Get("暂无"));
        _text_res_left.text = string.Format("<color=#99FFFFFF>{0}{1}：</color>", Lang.Get("蕴藏"),Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(GetPlanetInfo().land_type)));
        // Uses the previous or blank _resInfo, or 0 while a reply is still pending; it must run
        // before _resInfo is set to null two lines below.
        _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.CountTime_HMS(_resInfo != null ? _resInfo.max_time : 0));
        // CleanUI runs before the request so no button from the previous mine stays clickable
        // while waiting.
        CleanUI();
        _resInfo = null;
        _txt_res_desc.text = Lang.Get("占领资源矿后，请耐心等待资源的开采");

        Rpc.Send<P_ResHarvest>("getResCollectInfo", Json.ToJsonString(GetPlanetInfo().planet_id), (res) =>
        {
            // Dumps the reply for debugging.
            JDDebug.Dump(res);
            _resInfo = res;
            _txt_ResCount.text = string.Format("<color=#99FFFFFF>{0}{1}：</color>{2}", Lang.Get("蕴藏"), Cfg.Item.GetItemName(WorldUtils.GetResPlanetType(GetPlanetInfo().land_type)), _resInfo.max_count);
            _text_res_left.text = string.Format(Lang.Get("蕴藏资源：<Color=#00ff33ff>{0}</Color>/{1}"), res.res_count, res.max_count);
            // Mining time is scaled by the share still left: max_time 3600, res_count 500 and
            // max_count 1000 give ceil(3600 × 0.5) = 1800 seconds.
            int maxTime = Mathf.CeilToInt(_resInfo.max_time * ((float)_resInfo.res_count/(float)_resInfo.max_count));
            _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.CountTime_HMS(maxTime));

            //行星被谁占领
            if (GetPlanetInfo().cqr_uid > 0)
            {
                // in_res_uname is shown as the occupier for any occupied mine, including the
                // user's own.
                _txt_playerName.text = string.Format("{0}：{1}", Lang.Get("开采中"), GetPlanetInfo().in_res_uname);
                //资源矿被自己占领
                if (GetPlanetInfo().cqr_uid == User.Uid)
                {
                    //可收获资源矿
                    _txt_res_desc.text = Lang.Get("放弃占领可立刻收获已开采资源");
                    _btnCallBack.gameObject.SetActive(true);
                }
                else
                {
                    //可向其他人发起攻击
                    _btnAttack.gameObject.SetActive(true);
                }
            }
            else//没人占领
            {
                _btnHarvest.gameObject.SetActive(true);
            }
            // The detail view is shown only once the reply has filled the texts.
            ShowDetail(true);
        });
        // Both button sprites are set right after the request is sent, from whether a fleet is
        // free, without waiting for the reply.
        WorldUtils.SetAtkButtonSprite(_btnAttack, WorldFleetInfo.Inst.CheckFleetFree());
        WorldUtils.SetAtkButtonSprite(_btnHarvest, WorldFleetInfo.Inst.CheckFleetFree(),_defaultS_Harvest);

    }


    /// <summary>
    /// Returns the root object of the page's UI.
    /// </summary>
    public GameObject gameObject {
        get { return UI.gameObject; }
    }

    public void Update()
    {
        //更新资源开采信息
        if (_resInfo != null && GetPlanetInfo().cqr_uid > 0 && _resInfo.ts_start!=0)
        {
            _txt_ResTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.getLastTime_HMS(_resInfo.ts_end));
            // Seconds since mining began, from the server clock.
            int passTime = (int)(TimeManager.ServerTimestamp - _resInfo.ts_start);
            // Remaining amount: GetStart_Res minus elapsed time times the rate max_count/max_time.
            // For example, start 800, rate 1000/500 = 2 per second and 100 seconds passed give
            // 600, truncated to an int on the next line.
            float resCount = _resInfo.GetStart_Res() - passTime * ((float)_resInfo.max_count / (float)_resInfo.max_time);
            resCount = (int)resCount;
            _text_res_left.text = string.Format(Lang.Get("蕴藏资源：<Color=#00ff33ff>{0}</Color>/{1}"), resCount, _resInfo.max_count);
        }
    }
}

/// <summary>
/// Server data for one resource mine's mining state and the user's occupation quota.
/// </summary>
public class P_ResHarvest
{
    public int ts_start;
    public int ts_end;
    public int res_count;
    public int max_count;
    public int ts_left;
    public int ts_do;
    public int max_time;
    public int max_cqr;
    public int cur_cqr;
    public int cur_get;
    public string ship_ids;
    /// <summary>
    /// The amount at ts_start that Update counts down from: the remaining res_count plus the amount
    /// already mined, cur_get.
    /// </summary>
    public int GetStart_Res() {
        return res_count + cur_get;
    }
}
