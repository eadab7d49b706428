/// <summary>
/// System lifecycle: Activate, Deactivate and Clear, plus Execute to run it.
/// </summary>
public interface IExecuteSystem
{
    void Activate();
    void Deactivate();
    void Clear();
    void Execute();
}
