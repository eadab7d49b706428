/*
 * A NameMe_pp variant whose entry button, once SetButtonFunction runs from Start, switches to the
 * City scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickMe_pp : NameMe_pp,OnClickPanel,NamePanel{
	
	[SerializeField]Button EntryButton;
	
	/// <summary>
	/// Each call adds another listener, so a second call would switch scenes twice per click.
	/// </summary>
	public void SetButtonFunction()
	{
		EntryButton.onClick.AddListener(()=>{
			_GameSceneManager.Instance.SwitchScene("City");
		});
	}
	
	void Start () {
		SetButtonFunction();
	}
}
