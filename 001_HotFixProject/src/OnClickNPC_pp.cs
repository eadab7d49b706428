/*
 * A click panel for an NPC planet whose three serialized buttons are wired from Start. Any button
 * left unassigned is skipped. Battle goes through the virtual Attack, so subclasses can change it.
 * Defense and Info open the same dialog with the flag set to true or false.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickNPC_pp : NameMe_pp,OnClickPanel,NamePanel{
	
	[SerializeField]Button BattleButton;
	[SerializeField]Button DefenseButton;
	[SerializeField]Button InfoButton;

	/// <summary>
	/// Virtual so that subclasses such as OnClickEnemy_pp can replace what BattleButton does.
	/// </summary>
	public virtual void Attack()
	{
		DialogManager.Show<_D_JoinBattle>().OnShow(getPlanetInfo());
	}
	
	/// <summary>
	/// Each call adds listeners again, so it should run once per instance.
	/// </summary>
	public void SetButtonFunction()
	{
		if(BattleButton != null)
		{
			BattleButton.onClick.AddListener(Attack);
		}
		if(DefenseButton != null)
		{
			DefenseButton.onClick.AddListener(()=>{
                Game.Instance.AudioManager.PlaySound(AudioType.Dialog, 71);
                DialogManager.Show<_D_Top_Star>().OnShow(getPlanetInfo(),true);
			});
		}
		if(InfoButton != null)
		{
			InfoButton.onClick.AddListener(()=>{
                Game.Instance.AudioManager.PlaySound(AudioType.Dialog, 71);
                DialogManager.Show<_D_Top_Star>().OnShow(getPlanetInfo(),false);
			});
		}
	}
		
	void Start () {
		SetButtonFunction();
	}
	
}
