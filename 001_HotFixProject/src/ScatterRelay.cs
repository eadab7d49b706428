using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Battle component of a ship that relays splash damage: each scatter record (damage, target uuid)
/// waits for the fire it belongs to; when that fire hits this ship, the splash lands on its target
/// a moment later (Update), with the scatter effect at the target.
/// </summary>
public class ScatterRelay : BattleComponent
{
    private const float Delay = 0.2f;

    private readonly List<KeyValuePair<int[], int[]>> _waiting = new List<KeyValuePair<int[], int[]>>();
    private readonly List<KeyValuePair<int[], float>> _due = new List<KeyValuePair<int[], float>>();

    public void AddScatterInfo(int[] scatterInfo, int[] relatedInfo)
    {
        _waiting.Add(new KeyValuePair<int[], int[]>(scatterInfo, relatedInfo));
    }

    public void OnHittedBy(int[] fireInfo)
    {
        for (int i = _waiting.Count - 1; i >= 0; i--)
        {
            int[] related = _waiting[i].Value;
            if (ReferenceEquals(related, fireInfo) || (related != null && fireInfo != null && related.SequenceEqual(fireInfo)))
            {
                _due.Add(new KeyValuePair<int[], float>(_waiting[i].Key, Time.time + Delay));
                _waiting.RemoveAt(i);
            }
        }
    }

    public void Update()
    {
        for (int i = _due.Count - 1; i >= 0; i--)
        {
            if (Time.time < _due[i].Value)
            {
                continue;
            }
            int[] scatter = _due[i].Key;
            _due.RemoveAt(i);
            BattleUnit target = _Battle.Instance.GetShipByUuid(scatter[(int)ScatterInfo.TargetUuid]);
            if (target == null || target.ShipObject == null || target.ShipObject.IsDieing)
            {
                continue;
            }
            BattleEffectSystem.Instance.ScatterSystem.Show(target.ShipObject.transform.position);
            target.OnHittedByScatter(scatter);
        }
    }

    public override void OnRemoved()
    {
        _waiting.Clear();
        _due.Clear();
    }
}
