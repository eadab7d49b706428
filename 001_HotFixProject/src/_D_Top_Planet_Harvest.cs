/*
 * Dialog for an NPC planet where the player can collect its production or apply to become its
 * lord. OnShow stores the planet info and parameters, fills the cost and drop lines, picks a panel
 * by comparing the planet's state with the player's, and decides whether the production countdown
 * applies. Update then refreshes the countdown every frame. Harvest checks level, readiness and
 * cost, asks for confirmation and sends gainCqrCastle. BeLord runs from the lord button's
 * confirmation. Both requests use the planet_id stored by OnShow, so OnShow must run first.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Planet_Harvest : Dialog,IUpdate
{
	private Button _btnBeLord;	
	private Button _btnH1,_btnH2;
	private Text _text_leftTime;
	private Text _text_timeDesc;
	private Text _text_timeToHarvest;
	private Text _text_needItem;
	private _PlnItemMod _itemLineMod;
	private Text _text_desc;
	/// <summary>
	/// The three panels under Npc_empty. OnShow hides all of them and then shows index 1 or index
	/// 2.
	/// </summary>
	private Transform[] _mods;
	
	private P_WorldUnitInfo _planetInfo;
	private P_NpcPlanetParams _planetParams;

	private bool _showProduce;
	/// <summary>
	/// Server timestamp at which production is ready, copied from ready_ts. Harvest and SetTimeText
	/// both compare it with TimeManager.ServerTimestamp.
	/// </summary>
	private long _prdcReadyTs;

	
    protected override void InitRef()
    {
		_btnBeLord = FindButton("Main/Npc_empty/mod1/_btnBeLord");
		_btnH1 = FindButton("Main/Npc_empty/mod1/_btnH1");
		_btnH2 = FindButton("Main/Npc_empty/mod2/_btnH2");
		_text_leftTime = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_leftTime");
		_text_timeDesc = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_timeDesc");
		_text_timeToHarvest = FindText("Main/Npc_empty/Main/Text_ProduceTime/_text_timeToHarvest");
		_text_needItem = FindText("Main/Npc_empty/Main/_text_needItem");
		_text_desc = FindText("Main/Npc_empty/mod3/_text_desc");
		_itemLineMod = Find("Main/Npc_empty/Main/_itemLineMod").gameObject.AddBehaviour<_PlnItemMod>();
		_itemLineMod.Init(4);

		_mods = new Transform[] {Find<Transform>("Main/Npc_empty/mod1"),Find<Transform>("Main/Npc_empty/mod2"),Find<Transform>("Main/Npc_empty/mod3"),};
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
		_btnH2.onClick.AddListener(Harvest);
		_btnH1.onClick.AddListener(Harvest);
		_btnBeLord.onClick.AddListener(delegate()
		{
			// The fixed duration passed to getLastTime_desc fills the third placeholder of the
			// prompt.
			var alert =Alert.YesNo(Lang.Get("确定花费{0},担任{1}的领主么？\n领主任期为{2}"),WorldUtils.ItemStrToDesc(_planetParams.rebuildItem),_planetInfo.planet_name2,WorldUtils.getLastTime_desc(864000));
			alert.SetYesCallback(delegate()
			{
				BeLord();
				alert.Close();
			});
		});
    }
	private void ClearTimeTexts()
	{
		_text_leftTime.gameObject.SetActive(false);
		_text_timeDesc.gameObject.SetActive(false);
		_text_timeToHarvest.gameObject.SetActive(false);
	}
	

    public void OnShow(P_WorldUnitInfo planetInfo,P_NpcPlanetParams planetParams)
    {
		_planetInfo = planetInfo;
		_planetParams = planetParams;
		_prdcReadyTs = _planetParams.ready_ts;

		_text_needItem.text = Lang.Get("征收消耗:") + WorldUtils.ItemStrToDesc(_planetParams.need_item);
		_itemLineMod.ShowProduction(_planetParams.drop);
		ClearTimeTexts();

		for(var i=0;i<_mods.Length;i++)
		{
			_mods[i].gameObject.SetActive(false);
		}
		// A planet held by the player's own state shows the harvest panel. Any other state shows
		// the text panel that names the holder.
		if(planetInfo.state == Uinfo.Instance.Player.Info.ustate)
		{
			_mods[1].gameObject.SetActive(true);
		}
		else
		{
			_mods[2].gameObject.SetActive(true);
			_text_desc.text = string.Format(Lang.Get("{0}占领，无法征收"),WorldUtils.STATE_NAME[_planetInfo.state]);
		}

		// A conqueror uid above zero turns on the countdown. Otherwise SetTimeText only shows
		// _text_timeDesc.
		if(planetParams.cqr_uid>0)
		{
			_showProduce = true;
		}
		else
		{
			_showProduce = false;
		}
		SetTimeText();				
    }
	private void Harvest()
	{
		if(Uinfo.Instance.Player.Info.ulevel<45)
		{
			Alert.Ok(Lang.Get("指挥官先磨砺至45级,再来征收装备图纸吧"));
			return;
		}
		if(_prdcReadyTs>TimeManager.ServerTimestamp)
		{
			MessageManager.Show(Lang.Get("生产尚未完成"));
		}
		else
		{
			var costStr="";
			_AlertYesNo yesno = null;

			if(!string.IsNullOrEmpty(_planetParams.need_item))
			{
				var needItems = GlobalUtils.ParseItem(_planetParams.need_item);
				// If the bag holds the item matched to the land level, the cost doubles. For
				// example, a need_item count of 5 becomes a useCount of 10, and the prompt also
				// names one of that item.
				var itemid = GetItemidByCastleLv(_planetParams.land_lv);
				int useCount;
				if(Uinfo.Instance.Bag.GetItemCount( itemid)>0)
				{
					useCount = needItems[0].count*2;
				}
				else
				{
					useCount = needItems[0].count;
				}
				// The cost is checked against uface, not the bag. If it falls short, the jump
				// dialog opens and no request is sent.
				if(useCount>Uinfo.Instance.Player.Info.uface)
				{
					DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Exploit);
					return;
				}

				if(Uinfo.Instance.Bag.GetItemCount( itemid)>0)
				{
					costStr = string.Format(Lang.Get("是否使用 {0}x{1} 征收本次产出的物资？\n双倍征收，消耗 {2}x{3}"),
					 "<Color=" + _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(needItems[0].id)) + ">" + Cfg.Item.GetItemName(needItems[0].id) + "</Color>",
					 useCount,
					 "<Color=" + _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(itemid)) + ">" + Cfg.Item.GetItemName(itemid) + "</Color>",
					 1
					 );
				}
				else
				{
					costStr = string.Format(Lang.Get("是否使用 <Color={2}>{0}</Color>x{1} 征收本次产出的物资？"),Cfg.Item.GetItemName(needItems[0].id),useCount,_ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(needItems[0].id)));
				}

			}
			else
			{
				costStr =Lang.Get("是否征收本次产出的物资？");
			}
			yesno = Alert.YesNo(costStr);
			yesno.SetYesCallback(delegate()
			{
				Rpc.SendWithTouchBlocking("gainCqrCastle",Json.ToJsonString( _planetInfo.planet_id),delegate(JsonData data)
				{
					// A data[0] of 1 is success, and data[1] then carries the drop and cost
					// strings that are applied before closing. Any other reply shows data[1] as a
					// translated message.
					if((int)data[0]==1)
					{
						MessageManager.ShowRewards(data[1]["drop"].ToString());
						Uinfo.Instance.AddItem(data[1]["drop"].ToString());
						Uinfo.Instance.AddItem(data[1]["cost"].ToString(),false);
						Close();
					}
					else
					{
						Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
					}
				});
				yesno.Close();
			});

		}
	}
	private void BeLord()
	{
		Rpc.SendWithTouchBlocking("applyCityCastlelan",Json.ToJsonString( _planetInfo.planet_id),delegate(JsonData data)
		{
			if((int)data[0]==1)
			{
				Alert.Ok(string.Format(Lang.Get("恭喜您成为{0}的领主"),_planetInfo.planet_name2));
				Close();
			}
			else
			{
				Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
			}
		});
	}

	private void SetTimeText()
	{
		// While production runs, the countdown is shown and the ready text is hidden. Once server
		// time reaches _prdcReadyTs, the two swap. This runs every frame, so it only toggles
		// visibility.
		if(_showProduce)
		{
			if(_prdcReadyTs>TimeManager.ServerTimestamp)
			{
				_text_leftTime.text = string.Format("<color=#99FFFFFF>{0}</color><color=#00FF33FF>{1}</color>",Lang.Get("天体生产中"),WorldUtils.getLastTime_HMS(_prdcReadyTs));
				_text_leftTime.gameObject.SetActive(true);
				_text_timeToHarvest.gameObject.SetActive(false);
			}else
			{
				_text_leftTime.text =" ";
				_text_leftTime.gameObject.SetActive(false);
				_text_timeToHarvest.gameObject.SetActive(true);
			}
		}
		else
		{
			_text_timeDesc.gameObject.SetActive(true);	
		}
	}
	public void Update()
	{
		SetTimeText();		
	}

	/// <summary>
	/// Maps a land level to an item id by checking upper bounds in order. For example, land_lv 7
	/// fails the &lt;=2 and &lt;=5 tests and returns 10053, and any level above 25 returns 10059.
	/// </summary>
	public int GetItemidByCastleLv(int land_lv)
	{
		if(land_lv<=2)
		{
			return 10051;
		}
		if(land_lv<=5)
		{
			return 10052;
		}
		
		if(land_lv<=9)
		{
			return 10053;
		}
		if(land_lv<=12)
		{
			return 10054;
		}
		if(land_lv<=15)
		{
			return 10055;
		}
		if(land_lv<=19)
		{
			return 10056;
		}
		if(land_lv<=21)
		{
			return 10057;
		}
		if(land_lv<=25)
		{
			return 10058;
		}
		return 10059;
	}

}
