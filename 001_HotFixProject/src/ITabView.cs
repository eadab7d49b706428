/// <summary>
/// Tab page contract with an id, an index, create, show and close hooks, and a Unity Transform.
/// </summary>
public interface ITabView
{
    int TabId { get; set; }
    int TabIndex { get; set; }
    void OnCreate();
    void OnShow();
    void OnClose();
    UnityEngine.Transform transform { get; }
}
