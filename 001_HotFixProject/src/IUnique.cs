/// <summary>
/// Marks a module that MainContext keeps once per type (GetModule returns the same instance).
/// </summary>
public interface IUnique
{
}
