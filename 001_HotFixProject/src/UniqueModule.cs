/// <summary>
/// A module held once per type by MainContext; subclasses override Begin/End for set-up and clean-up.
/// </summary>
public abstract class UniqueModule : IModule, IUnique
{
    public MainContext main { get; set; }

    public virtual void Begin()
    {
    }

    public virtual void End()
    {
    }
}
