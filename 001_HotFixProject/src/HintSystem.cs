/*
 * Shows floating damage and heal numbers under the battle UI's HintLayer and recycles them through
 * one stack per kind, whose inactive objects sit under PoolLayer. ShowDmg and ShowHeal take a
 * pooled or newly loaded hint and start its tween. They then push earlier hints for the same uuid
 * upward so the numbers don't overlap, and track the new hint. Update returns finished hints to
 * their pool. Clear destroys pooled objects only; hints still running stay in the active lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintSystem
{
    const string HintDmgPath = "HintDmg";
    const string HintHealPath = "HintHeal";

    private Transform _hintLayer;
    private Transform _poolLayer;

    /// <summary>
    /// Running hints in the order they were shown, so the last matching entry for a uuid is the
    /// newest one.
    /// </summary>
    private readonly List<HintBattleDmg> _dmgHintList = new List<HintBattleDmg>();
    private readonly Stack<HintBattleDmg> _dmgPool = new Stack<HintBattleDmg>();

    private readonly List<HintBattleHeal> _healHintList = new List<HintBattleHeal>();
    private readonly Stack<HintBattleHeal> _healPool = new Stack<HintBattleHeal>();

    public HintSystem(Transform battleUI)
    {
        _hintLayer = battleUI.Find("HintLayer");
        _poolLayer = battleUI.Find("PoolLayer");
    }

    public void Update()
    {
        // Walks backward so RemoveAt does not skip the entry that moves into slot i.
        for (int i = _dmgHintList.Count - 1; i >= 0; i--)
        {
            var hint = _dmgHintList[i];
            if (hint.IsDone)
            {
                PushHintDmg(_dmgHintList[i]);
                _dmgHintList.RemoveAt(i);
            }
        }

        for (int i = _healHintList.Count - 1; i >= 0; i--)
        {
            var hint = _healHintList[i];
            if (hint.IsDone)
            {
                PushHintHeal(hint);
                _healHintList.RemoveAt(i);
            }
        }
    }


    public void ShowDmg(Vector3 worldPos, string text, int uuid)
    {
        var hint = CreateHintDmg(uuid);
        hint.transform.SetParent(_hintLayer, false);
        hint.gameObject.SetActive(true);

        hint.Show(worldPos, text);
        // Runs after Show, so the new hint already has its position, and before Add, so the new
        // hint is not among the ones moved.
        MoveRunningHintDmg(hint);
        _dmgHintList.Add(hint);
    }

    /// <summary>
    /// Keeps at least 26 units of local height between the newest running hint for this uuid and
    /// the new one. Example: the last hint is at y 110 and the new one at y 100, so ty = 10 &lt; 26
    /// and every hint for that uuid moves up 16 (and x by 4). The last hint ends at 126, exactly 26
    /// above the new one. If ty is 26 or more, nothing moves.
    /// </summary>
    private void MoveRunningHintDmg(HintBattleDmg newOne)
    {
        // A pooled temporary list, released at the end of the method.
        var list = ListPool<HintBattleDmg>.Get();

        for (int i = 0; i < _dmgHintList.Count; i++)
        {
            var item = _dmgHintList[i];
            if (item.uuid == newOne.uuid)
            {
                list.Add(item);
            }
        }

        if (list.Count > 0)
        {
            var lastHint = list[list.Count - 1];
            var ty = lastHint.Root.localPosition.y - newOne.Root.localPosition.y;
            if (ty < 26f)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].MoveDeltaY(26 - ty);
                }
            }
        }

        ListPool<HintBattleDmg>.Release(list);
    }


    public void ShowHeal(Vector3 worldPos, string text, int uuid)
    {
        var hint = CreateHintHeal(uuid);
        hint.transform.SetParent(_hintLayer, false);
        hint.gameObject.SetActive(true);

        hint.Show(worldPos, text);
        MoveRunningHintHeal(hint);
        _healHintList.Add(hint);
    }

    /// <summary>
    /// Same spacing rule as the damage version, applied to running heal hints.
    /// </summary>
    private void MoveRunningHintHeal(HintBattleHeal newOne)
    {
        var list = ListPool<HintBattleHeal>.Get();

        for (int i = 0; i < _healHintList.Count; i++)
        {
            var item = _healHintList[i];
            if (item.uuid == newOne.uuid)
            {
                list.Add(item);
            }
        }

        if (list.Count > 0)
        {
            var lastHint = list[list.Count - 1];
            var ty = lastHint.Root.localPosition.y - newOne.Root.localPosition.y;
            if (ty < 26f)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].MoveDeltaY(26 - ty);
                }
            }
        }

        ListPool<HintBattleHeal>.Release(list);
    }


    /// <summary>
    /// A popped hint gets its uuid set and IsDone reset; otherwise Update would recycle it again at
    /// once. When the pool is empty, a new instance is loaded from the HintDmg asset.
    /// </summary>
    public HintBattleDmg CreateHintDmg(int uuid)
    {
        HintBattleDmg hint;
        if (_dmgPool.Count > 0)
        {
            hint = _dmgPool.Pop();
            hint.uuid = uuid;
            hint.IsDone = false;
            return hint;
        }

        var go = AssetBundleLoader.LoadInstance<GameObject>(HintDmgPath);
        var ins = new HintBattleDmg(go, uuid);
        return ins;
    }

    /// <summary>
    /// Reparented under PoolLayer and deactivated before it goes back on the stack.
    /// </summary>
    public void PushHintDmg(HintBattleDmg hint)
    {
        hint.transform.SetParent(_poolLayer, false);
        hint.gameObject.SetActive(false);
        _dmgPool.Push(hint);
    }

    public HintBattleHeal CreateHintHeal(int uuid)
    {
        HintBattleHeal hint;
        if (_healPool.Count > 0)
        {
            hint = _healPool.Pop();
            hint.uuid = uuid;
            hint.IsDone = false;
            return hint;
        }

        var go = AssetBundleLoader.LoadInstance<GameObject>(HintHealPath);
        var ins = new HintBattleHeal(go, uuid);
        return ins;
    }

    public void PushHintHeal(HintBattleHeal hint)
    {
        hint.transform.SetParent(_poolLayer, false);
        hint.gameObject.SetActive(false);
        _healPool.Push(hint);
    }

    /// <summary>
    /// Only pooled hints are destroyed.
    /// </summary>
    public void Clear()
    {
        while (_dmgPool.Count > 0)
        {
            var ins = _dmgPool.Pop();
            GameObject.Destroy(ins.gameObject);
        }

        while (_healPool.Count > 0)
        {
            var ins = _healPool.Pop();
            GameObject.Destroy(ins.gameObject);
        }
    }
}
