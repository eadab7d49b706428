/// <summary>
/// Base entity component: GetSibling fetches another component of the same owner; add/remove hooks
/// do nothing by default.
/// </summary>
public abstract class BattleComponent : IComponent
{
    public Entity owner {get; set;}
    
    public T GetSibling<T>(int index) where T : class, IComponent
    {
        return owner.GetComponent<T>(index);
    }

    public virtual  void  OnAdded()
    {
    }

    public virtual  void  OnRemoved()
    {
    }
}
