/// <summary>
/// A tab page attached to a GameObject with AddBehaviour; the owning ITabViewer shows and closes it.
/// </summary>
public class TabViewBase : JDBehaviour, ITabView
{
    public int TabId { get; set; }

    public int TabIndex { get; set; }

    public virtual void OnCreate()
    {
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnClose()
    {
    }
}
