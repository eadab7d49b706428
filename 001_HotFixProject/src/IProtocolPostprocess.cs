/// <summary>
/// A reply class that needs work after JSON mapping (translate texts, fill derived fields); Rpc calls OnToObject once mapped.
/// </summary>
public interface IProtocolPostprocess
{
    void OnToObject();
}
