/*
 * A panel for a clicked empty map spot. InitUI finds the coordinate text and the button, then goes
 * through Awake to attach one click listener that calls whatever callback InitButtonClick stored
 * last. ShowInfo writes the unit's planet_id as a coordinate string. Each call to InitUI adds one
 * more listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OnClickEmpty
{
	private ObjectGroup UI;

	public GameObject gameObject	{ get{return UI.gameObject;}	}
	public Transform transform	{ get{return UI.transform; }	}


	[SerializeField]
	private Text _txtPos;
	[SerializeField]
	private Button EntryButton;
	P_WorldUnitInfo planetInfo;

	private System.Action callback;
	


	public void InitUI(ObjectGroup ui)
	{
		UI = ui;
		_txtPos = UI.Get<Text>("Text_Pos");
		EntryButton = UI.Get<Button>("Button");

		Awake ();
	}

	public void InitButtonClick(System.Action call)
	{
		callback = call;
	}

	public void ShowInfo(P_WorldUnitInfo info)
	{
		planetInfo = info;
		ShowInfoUI ();
	}

	public void ShowInfoUI()
	{
		_txtPos.text = string.Format ("<color=#99FFFFFF>{0}</color>{1}", Lang.Get("坐标:"), WorldPositionCul.PlanetId_to_WorldPos_String (planetInfo.planet_id));
	}

	public void SetButtonFunction()
	{
		EntryButton.onClick.AddListener (delegate {
			// The callback is read at click time, so it can be set before or after InitUI; a click
			// with no callback does nothing.
			if(callback!=null)
			{
				callback();
			}
		});
	}
	
	void Awake()
	{
		SetButtonFunction ();
	}


	public void ShowUI()
	{
		UI.gameObject.SetActive (true);
	}


	public void HideUI()
	{
		UI.gameObject.SetActive (false);
	}
	
	
}
