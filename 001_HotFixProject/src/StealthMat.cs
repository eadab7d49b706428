using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stealth look of a battle ship (BattleEntityComponentId.Stealth): while on, the ship's renderers
/// are faded; their colours are put back when it goes off or the component is removed.
/// </summary>
public class StealthMat : BattleComponent
{
    private const float Alpha = 0.3f;
    private readonly Dictionary<Material, Color> _colors = new Dictionary<Material, Color>();

    public bool IsOn { get; private set; }

    public void SetStealth(bool on)
    {
        if (on == IsOn)
        {
            return;
        }
        IsOn = on;
        if (on)
        {
            var ship = GetSibling<BattleShip>(BattleEntityComponentId.Ship);
            if (ship == null || ship.transform == null)
            {
                return;
            }
            foreach (Renderer r in ship.transform.GetComponentsInChildren<Renderer>(true))
            {
                Material m = r.material;
                if (m == null || _colors.ContainsKey(m)) continue;
                _colors[m] = m.color;
                Color c = m.color;
                c.a = Alpha;
                m.color = c;
            }
        }
        else
        {
            Restore();
        }
    }

    private void Restore()
    {
        foreach (var kv in _colors)
        {
            if (kv.Key != null) kv.Key.color = kv.Value;
        }
        _colors.Clear();
    }

    public override void OnRemoved()
    {
        Restore();
        IsOn = false;
    }
}
