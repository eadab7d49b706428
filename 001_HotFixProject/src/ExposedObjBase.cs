using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the S_* objects handed to ExposedUI.Expose: a button (or model root) that a guide step
/// may point at, with the data that tells which one it is. The effect is the clickable square ring.
/// </summary>
public abstract class ExposedObjBase : IExposedObj
{
    public readonly Button Btn;
    public readonly Transform Target;

    protected ExposedObjBase(Button btn)
    {
        Btn = btn;
        Target = btn != null ? btn.transform : null;
    }

    protected ExposedObjBase(Transform target)
    {
        Target = target;
    }

    public virtual bool Check()
    {
        return Target != null && Target.gameObject.activeInHierarchy && (Btn == null || Btn.interactable);
    }

    public virtual void AddEffect()
    {
        if (Target != null && EffectManager.FindEffect<EffectDialogClickableSquare>(Target, EffectIds.ClickCycle) == null)
        {
            new EffectDialogClickableSquare(Target, EffectIds.ClickCycle);
        }
    }

    public virtual void RemoveEffect()
    {
        if (Target == null)
        {
            return;
        }
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(Target, EffectIds.ClickCycle);
        if (effect != null)
        {
            effect.DestroyEffect();
        }
    }
}
