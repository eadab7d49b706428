/*
 * Shows a popup where the player can apply to become lord of an NPC planet. OnShow clears the
 * previous state, places the planet model, and then opens the apply, joined or waiting panel, or
 * closes the dialog straight away. The apply button goes through CallBeLord, which may ask for
 * confirmation and check resources, and then BeLord sends the request. On success during an
 * election, BeLord fetches the data again and calls OnShow; otherwise it runs the callback given
 * to OnShow and closes. _planet and _planetDetail hold the data that every step reads.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_Top_BeNpcPlanetLord : Dialog
{
    private Button[] _closeBtns;

    /// <summary>
    /// Panels by index: 0 apply, 1 joined, 2 waiting. CleanAll hides all three and each Show method
    /// turns on one.
    /// </summary>
    private GameObject[] _mods;

    /// <summary>
    /// Callback from the last OnShow. RefreshBySvc calls OnShow with null, so after a refresh it is
    /// cleared and only runs when an apply outside an election succeeds.
    /// </summary>
    private System.Action doneCallback;

    private Text[] _planetName;

    private Text[] _resCost;

    private Text[] _playerName;

    private Text[] _playerOffice;

    private Text _txtPlanetName2;

    private Transform _planetAnchor;

    private Button _btnBelord;

    private _TextCountTime _txtDisableTime;

    private _TextCountTime _txtJoinedTime;

    private P_WorldUnitInfo _planet;

    private P_NpcPlanetParams _planetDetail;

    public override void Close()
    {
        // Hides the model anchor; CleanAll turns it back on at the next OnShow.
        this._planetAnchor.gameObject.SetActive(false);
        base.Close();
    }

    protected override void InitRef()
    {
        // Slot counts must match the numbered objects in the prefab, e.g. _BtnClose0 to _BtnClose2
        // and _playerName0 to _playerName4.
        this._closeBtns = new Button[3];
        this._planetName = new Text[2];
        this._resCost = new Text[2];
        this._playerName = new Text[5];
        this._playerOffice = new Text[5];
        for (int i = 0; i < 3; i++)
        {
            this._closeBtns[i] = base.UI.Get<Button>("_BtnClose" + i);
        }
        for (int j = 0; j < 2; j++)
        {
            this._planetName[j] = base.UI.Get<Text>("_planetName" + j);
        }
        for (int k = 0; k < 2; k++)
        {
            this._resCost[k] = base.UI.Get<Text>("_resCost" + k);
        }
        for (int l = 0; l < 5; l++)
        {
            this._playerName[l] = base.UI.Get<Text>("_playerName" + l);
        }
        for (int m = 0; m < 5; m++)
        {
            this._playerOffice[m] = base.UI.Get<Text>("_playerOffice" + m);
        }
        this._mods = new GameObject[3];
        this._mods[0] = base.UI.Get<Transform>("BePlanetLord_Enable").gameObject;
        this._mods[1] = base.UI.Get<Transform>("BePlanetLord_Join").gameObject;
        this._mods[2] = base.UI.Get<Transform>("BePlanetLord_Disable").gameObject;
        this._txtPlanetName2 = base.UI.Get<Text>("_txtPlanetName2");
        this._planetAnchor = base.UI.Get<Transform>("_planetAnchor");
        this._btnBelord = base.UI.Get<Button>("_btnBelord");
        this._txtDisableTime = base.UI.Get<_TextCountTime>("_txtDisableTime");
        this._txtJoinedTime = base.UI.Get<_TextCountTime>("_txtJoinedTime");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // Listeners are added once here, so OnShow can run many times on the same dialog without
        // stacking handlers.
        this._btnBelord.onClick.AddListener(new UnityAction(this.CallBeLord));
        Button[] closeBtns = this._closeBtns;
        for (int i = 0; i < closeBtns.Length; i++)
        {
            Button closeBtn = closeBtns[i];
            closeBtn.onClick.AddListener(new UnityAction(this.Close));
        }
    }

    private void CleanAll()
    {
        // Only the first child is destroyed; ShowPlanet places one model under the anchor per
        // OnShow.
        if (this._planetAnchor.childCount > 0)
        {
            UnityEngine.Object.Destroy(this._planetAnchor.GetChild(0).gameObject);
        }
        GameObject[] mods = this._mods;
        for (int i = 0; i < mods.Length; i++)
        {
            GameObject gameObject = mods[i];
            gameObject.SetActive(false);
        }
        Text[] resCost = this._resCost;
        for (int j = 0; j < resCost.Length; j++)
        {
            Text text = resCost[j];
            text.text = "-";
        }
        this._txtDisableTime.Pause();
        this._txtJoinedTime.Pause();
        // Close or ShowJoined may have hidden the anchor; ShowJoined hides it again after this.
        this._planetAnchor.gameObject.SetActive(true);
        for (int k = 0; k < 5; k++)
        {
            this._playerName[k].text = "";
            this._playerOffice[k].text = "";
        }
    }

    private void ShowEnableJoin()
    {
        // An empty cost means a free use, which OnShow sets while free uses remain, so both costs
        // show 0.
        if (string.IsNullOrEmpty(this._planetDetail.rebuildItem))
        {
            this._resCost[0].text = "0";
            this._resCost[1].text = "0";
        }
        else
        {
            // Cost format is entries joined by ',' with each entry as 'type|amount'. E.g.
            // '2|500,3|200': type 2 writes 500 into slot 0 and type 3 writes 200 into slot 1, each
            // in red when the player holds less of that ResType.
            string[] array = this._planetDetail.rebuildItem.Split(new char[]
			{
				','
			});
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                string[] array2 = text.Split(new char[]
				{
					'|'
				});
                int type = int.Parse(array2[0]);
                int num = int.Parse(array2[1]);
                int num2;
                if (type == 2)
                {
                    num2 = 0;
                }
                else
                {
                    num2 = 1;
                }
                if (Uinfo.Instance.Res.GetResNum((ResType)type) >= num)
                {
                    this._resCost[num2].text = array2[1];
                }
                else
                {
                    this._resCost[num2].text = string.Format("<color=red>{0}</color>", array2[1]);
                }
            }
        }
        this._mods[0].SetActive(true);
    }

    private void RefreshBySvc()
    {
        // Fetches fresh election data for the same planet and redraws through OnShow, passing null
        // as the callback.
        string action = "getCastleInfo";
        object[] arg = new object[]
		{
			this._planet.planet_id
		};
        Rpc.Send<P_NpcPlanetParams>(action, Json.ToJsonString(arg), delegate(P_NpcPlanetParams data)
        {
            this.OnShow(this._planet, data, null);
        }, true, false, 0);
    }

    private void ShowJoined()
    {
        this._planetAnchor.gameObject.SetActive(false);
        // Countdown target is cqr_ts plus 300, e.g. cqr_ts 1000 gives 1300. When it ends the
        // dialog closes.
        this._txtJoinedTime.Set((long)((ulong)this._planetDetail.cqr_ts + 300uL), Lang.Get("{0} 后确认领主人选"), null, delegate
        {
            this.Close();
        });
        // One row per candidate in elec_list, with the name and the office name looked up from
        // config.
        for (int i = 0; i < this._planetDetail.elec_list.Length; i++)
        {
            this._playerName[i].text = this._planetDetail.elec_list[i].uname;
            this._playerOffice[i].text = Cfg.Office.GetOfficeName(this._planetDetail.elec_list[i].uoffice_lv);
        }
        this._mods[1].SetActive(true);
    }

    private void ShowDisableJoin()
    {
        this._txtDisableTime.Set((long)((ulong)this._planetDetail.cqr_ts + 300uL), Lang.Get("{0} 后可申请领主"), null, delegate
        {
            this.Close();
        });
        this._mods[2].SetActive(true);
    }

    private void ShowPlanet()
    {
        UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(AssetBundleLoader.Load<UnityEngine.GameObject>("Planets/" + WorldObjPool.Inst.GetPlanetType_name(this._planet)));
        gameObject.transform.SetParent(this._planetAnchor);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.SetActive(true);
    }

    public void OnShow(P_WorldUnitInfo planetInfo, P_NpcPlanetParams planetParams, System.Action callback = null)
    {
        this.doneCallback = callback;
        // Free uses left = the free count for the player's chief level minus today's free uses.
        // E.g. 3 - 1 = 2 empties the cost, so the panel shows 0 and CallBeLord skips the
        // confirmation. This edits the passed planetParams in place.
        int num = Cfg.ChiefRights.GetFreeRebuildCount(Uinfo.Instance.Player.Info.uchief) - Uinfo.Instance.DailyAction.Info.day_rebulid_castle_free;
        if (num > 0)
        {
            planetParams.rebuildItem = "";
        }
        JDDebug.Dump(planetParams, "");
        // CleanAll runs before the new data is stored; ShowPlanet reads _planet, so it must come
        // after the assignment.
        this.CleanAll();
        this._planet = planetInfo;
        this._planetDetail = planetParams;
        this.ShowPlanet();
        Text[] planetName = this._planetName;
        for (int i = 0; i < planetName.Length; i++)
        {
            Text text = planetName[i];
            text.text = planetInfo.planet_name2;
        }
        this._txtPlanetName2.text = string.Format(Lang.Get("{0} 领主候选人"), planetInfo.planet_name2);
        // With in_elec 1: can_elec 1 plus is_me_elec 1 shows the joined panel, can_elec 1 alone
        // shows the apply panel, and any other can_elec shows the waiting panel. Outside an
        // election the apply panel shows only when cqr_uid is below 10; otherwise the dialog
        // closes.
        if (this._planetDetail.in_elec == 1)
        {
            if (this._planetDetail.can_elec == 1)
            {
                if (this._planetDetail.is_me_elec == 1)
                {
                    this.ShowJoined();
                }
                else
                {
                    this.ShowEnableJoin();
                }
            }
            else
            {
                this.ShowDisableJoin();
            }
        }
        else
        {
            if (this._planetDetail.cqr_uid < 10)
            {
                this.ShowEnableJoin();
            }
            else
            {
                this.Close();
            }
        }
    }

    private bool CheckRes()
    {
        // Uses the same cost format as ShowEnableJoin but checks only types below 10. The first
        // type the player lacks opens the jump dialog for that resource, closes this dialog and
        // stops the apply.
        if (string.IsNullOrEmpty(this._planetDetail.rebuildItem))
        {
            return true;
        }
        string[] array = this._planetDetail.rebuildItem.Split(new char[]
		{
			','
		});
        for (int i = 0; i < array.Length; i++)
        {
            string text = array[i];
            string[] array2 = text.Split(new char[]
			{
				'|'
			});
            int num = int.Parse(array2[0]);
            int num2 = int.Parse(array2[1]);
            if (num < 10 && Uinfo.Instance.Res.GetResNum((ResType)num) < num2)
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)num);
                this.Close();
                return false;
            }
        }
        return true;
    }

    private void CallBeLord()
    {
        // A free use applies at once. A cost first asks for confirmation, showing its description
        // and the planet name.
        if (string.IsNullOrEmpty(this._planetDetail.rebuildItem))
        {
            this.BeLord();
        }
        else
        {
            _AlertYesNo alert = Alert.YesNo(Lang.Get("确定花费{0},担任{1}的领主么？"), new object[]
			{
				WorldUtils.ItemStrToDesc(this._planetDetail.rebuildItem),
				this._planet.planet_name2,
				WorldUtils.getLastTime_desc(864000)
			});
            alert.SetYesCallback(delegate
            {
                alert.Close();
                // Resources are checked after the player confirms, against what they hold at that
                // moment.
                if (this.CheckRes())
                {
                    this.BeLord();
                }
            });
        }
    }

    private void BeLord()
    {
        string action = "applyCityCastlelan";
        object[] arg = new object[]
		{
			this._planet.planet_id
		};
        Rpc.SendWithTouchBlocking(action, Json.ToJsonString(arg), delegate(JsonData data)
        {
            // data[0] of 1 means success; otherwise data[1] holds a message key, which is shown
            // translated.
            if ((int)data[0] == 1)
            {
                // The cost string goes to local player data through AddItem. A free apply instead
                // bumps today's free count, so the next OnShow sees one fewer free use.
                if (!string.IsNullOrEmpty(this._planetDetail.rebuildItem))
                {
                    Uinfo.Instance.AddItem(this._planetDetail.rebuildItem, false, false);
                }
                else
                {
                    Uinfo.Instance.DailyAction.Info.day_rebulid_castle_free++;
                }
                // During an election the dialog stays open and redraws from the server. Otherwise
                // the player gets a lord message, the callback runs and the dialog closes.
                if (this._planetDetail.in_elec == 1)
                {
                    this.RefreshBySvc();
                }
                else
                {
                    Alert.Ok(string.Format(Lang.Get("恭喜您成为{0}的领主"), this._planet.planet_name2));
                    if (this.doneCallback != null)
                    {
                        this.doneCallback();
                    }
                    this.Close();
                }
            }
            else
            {
                string text = data[1].ToString();
                Alert.Ok(Lang.TranslateJsonString(text));
            }
        });
    }
}
