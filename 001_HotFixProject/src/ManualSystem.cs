
/// <summary>
/// Polled system. The group comes from GetTrigger at construction, and Execute passes the group's
/// current entities to the abstract overload only when the group is not empty.
/// </summary>
public abstract class ManualSystem<TEntity> where TEntity : Entity
{
    private readonly Group<TEntity> _group;

    protected abstract Group<TEntity> GetTrigger(Context<TEntity> context);

    public abstract void Execute(TEntity[] entities);

    public ManualSystem(Context<TEntity> context)
    {
        _group = GetTrigger(context);
    }

    public void Execute()
    {
        if (_group.count != 0)
            Execute(_group.GetEntities());
    }
}
