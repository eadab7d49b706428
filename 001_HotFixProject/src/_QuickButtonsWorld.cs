using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quick buttons of the world scene: the group-battle button with the number of battles that can
/// be joined, and the total badge of the row.
/// </summary>
public class _QuickButtonsWorld : JDBehaviour
{
    public static _QuickButtonsWorld Instance { get; private set; }

    private GameObject _nubBattle;
    private Text _textNubBattle;
    private GameObject _nubTotal;
    private Text _textNubTotal;

    public override void Awake()
    {
        Instance = this;
        _nubBattle = transform.Find("List/BattleButton/Nub").gameObject;
        _textNubBattle = transform.Find<Text>("List/BattleButton/Nub/Nub", true);
        _nubTotal = transform.Find("Nub").gameObject;
        _textNubTotal = transform.Find<Text>("Nub/Nub", true);
        // Each click goes to the next joinable battle.
        transform.FindButton("List/BattleButton").onClick.SetListener(() =>
        {
            int pid = MainContext.Instance.GetModule<QuickButtonsInfo>().GetPid();
            if (pid != 0)
            {
                WorldTrigger.Inst.SetNextTargetPos(pid);
            }
        });
        FreshNubBattle();
        FreshNubTotal();
    }

    private static int BattleCount()
    {
        return MainContext.Instance.GetModule<QuickButtonsInfo>().EnableGroupBattle.Count;
    }

    public void FreshNubBattle()
    {
        int n = BattleCount();
        _nubBattle.SetActive(n > 0);
        _textNubBattle.text = n.ToString();
    }

    public void FreshNubTotal()
    {
        int n = BattleCount();
        _nubTotal.SetActive(n > 0);
        _textNubTotal.text = n.ToString();
    }
}
