/// <summary>
/// An Update method exposed together with the Unity GameObject it belongs to.
/// </summary>
public interface IUpdate
{
    UnityEngine.GameObject gameObject { get; }
    void Update();
}
