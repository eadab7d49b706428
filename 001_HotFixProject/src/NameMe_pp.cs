/*
 * Shows a name label for one world unit. InitUI looks up an image, an icon and five text variants
 * from the ObjectGroup, and must run before anything else. ShowInfo stores the unit and calls
 * ShowInfoUI, which picks one text variant from the unit's planet type and fills it with a name, a
 * level or an item count. The show and hide methods toggle the root object; the fade versions
 * tween the alpha of the image and of every text with DOTween, and each calls StopAni first so
 * tweens never stack.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NameMe_pp
{

	private ObjectGroup UI;

	/// <summary>
	/// Index order matters because text_type indexes this array: 0 default, 1 own, 2 NPC, 3 enemy,
	/// 4 farm resource.
	/// </summary>
	private Text[] _nameText;
	private Image _img;
	private int text_type;
	private P_WorldUnitInfo planetInfo;

	public GameObject gameObject	{ get{return UI.gameObject;}	}
	public Transform transform	{ get{return UI.transform; }	}


	private  Image _imgFarmRes;
	public void InitUI(ObjectGroup ui)
	{
		UI = ui;
		_img = UI.Get<Image>("Image");
		_nameText = new Text[5];
		_nameText[0] = UI.Get<Text>("UserName_Default");
		_nameText[1] = UI.Get<Text>("UserName_Mine");
		_nameText[2] = UI.Get<Text>("UserName_NPC");
		_nameText[3] = UI.Get<Text>("UserName_Enemy");
		_nameText[4] = UI.Get<Text>("UserName_FarmRes");
		_imgFarmRes = UI.Get<Image>("Icon");
		
    }
	
	public virtual void ShowInfoUI()
	{
		// A land_type of -1 returns before the labels are hidden, so whatever label was shown last
		// stays visible.
		if(planetInfo.land_type==-1)
		{
			return;
		}


		string nameText = "";
		if(planetInfo.land_type == 10001)
		{
			nameText = planetInfo.planet_name;
		}
		else
		{
			nameText = planetInfo.planet_name2;
		}

		// Every variant is hidden first so that only the one chosen below ends up active.
		for(int i=0;i<_nameText.Length;i++)
		{
			_nameText[i].gameObject.SetActive(false);
		}

		// For example, land_lv 5 and name "X" give "5.X".
		string DisplayName = string.Format("{0}.{1}",planetInfo.land_lv, nameText);
		switch (PlanetTypeID.GetPlanetType (planetInfo.land_type)) {

		case PlanetType.Pirate: //海盗
			{
				// Pirates above the level from GetEnableAttackPritateLv get the enemy label (3);
				// lower pirates use the default label.
				if (PlanetTypeID.GetPlanetType (planetInfo.land_type) == PlanetType.Pirate && planetInfo.land_lv > WorldUtils.Inst.GetEnableAttackPritateLv()) {
					text_type = 3;
				}
				else {
					text_type = 0;
				}
			}break;
		case PlanetType.NPC: //npc
			{
				text_type = 2;
			}break;
		case PlanetType.Player://玩家
			{
				if(planetInfo.cqr_uid == User.Uid)
				{//自己
					text_type = 1;
				}
				else
				{//别人
					text_type = 0;
				}
			}break;
		case PlanetType.FarmRes://作用性资源建
			{
				
				text_type = 4;
				_nameText[text_type].gameObject.SetActive(true);	
				// The unit's cqr_uid is used as the key for the farm resource lookup.
				P_FarmRes infp = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);
				
				if(infp.GetDetailInfo().name_type == 0)
				{
					_nameText[text_type].text = string.Format("{0}",nameText);	
					_imgFarmRes.gameObject.SetActive(false);
				}
				else
				{
					// output is split as "itemId|count", so "1001|50" shows item 1001's icon with
					// the text "50"; a value with no '|' or with non-numeric parts throws here.
					string[] sp = infp.GetDetailInfo().output.Split('|');
					int itemId = int.Parse(sp[0]);
					int count = int.Parse(sp[1]);
					_imgFarmRes.gameObject.SetActive(true);
					_imgFarmRes.sprite = Cfg.Item.GetItemIcon2(itemId);
					_nameText[text_type].text = string.Format("{0}",count);	
				}
				// Returning here skips the shared code at the end, which would overwrite the text
				// with DisplayName.
				return;

			}
		
		case PlanetType.Res://可建造资源
			{
				text_type = 0;
				// When in_res_uname is set, the level prefix is dropped and the text becomes
				// "[state]name" in the state's colour.
				if (!string.IsNullOrEmpty (planetInfo.in_res_uname)) {
					DisplayName = string.Format ("<color={2}>[{0}]{1}</color>", GameText.GetStateName (planetInfo.state), planetInfo.in_res_uname,_ColorConfig.GetStateColor(planetInfo.state));
				}
			}break;
			
		case PlanetType.ThroneGuard://王座守卫者
			{
				// text_type is not assigned in this case, so the label index left from the
				// previous call (0 before any call) is used.
				DisplayName = "<color=#ffcc00>" + getPlanetInfo().planet_name2 + "</color>";
			}break;
		default:
			{
				text_type = 0;
			}break;
		}

		_nameText[text_type].gameObject.SetActive(true);
		_nameText[text_type].text = DisplayName;

	}

	public void ShowInfo(P_WorldUnitInfo info)
	{
		planetInfo = info;
		ShowInfoUI();
	}


	public P_WorldUnitInfo getPlanetInfo(){
		return planetInfo;
	}

	public void ShowUI()
	{
		StopAni();
		UI.gameObject.SetActive(true);
	}
	public void HideUI()
	{
		StopAni();
		UI.gameObject.SetActive(false);
	}

	public void StopAni()
	{
		_img.DOKill ();
		// Only alpha is reset, to 1; the RGB values set in the editor stay.
		_img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 1);
		for(int i=0;i<_nameText.Length;i++)
		{
			_nameText[i].DOKill ();
			_nameText[i].color = new Color(_nameText[i].color.r, _nameText[i].color.g, _nameText[i].color.b, 1);
		}
	}

	public void ShowUI_fade()
	{
		StopAni();
		UI.gameObject.SetActive(true);

		// The alpha starts at 0 and tweens to 1 over one second; the texts below do the same.
		_img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 0);
		_img.DOFade (1, 1);

		for(int i=0;i<_nameText.Length;i++)
		{
			_nameText[i].color = new Color(_nameText[i].color.r, _nameText[i].color.g, _nameText[i].color.b, 0);
			_nameText[i].DOFade (1, 1);
		}

	}

	public void HideUI_fade()
	{
		StopAni();

		// Only the image tween deactivates the root when it finishes. A later StopAni kills this
		// tween, and the deactivation then never runs.
		_img.DOFade (0, 1).OnComplete (() => {

			UI.gameObject.SetActive(false);
		});

		for(int i=0;i<_nameText.Length;i++)
		{
			_nameText[i].DOFade (0, 1);
		}

	}
}
