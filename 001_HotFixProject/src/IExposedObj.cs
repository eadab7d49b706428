/// <summary>
/// Check returns a bool, and AddEffect and RemoveEffect add and remove an effect.
/// </summary>
public interface IExposedObj
{
    bool Check();
    void AddEffect();
    void RemoveEffect();
}
