/// <summary>
/// Base for activity screens: subclasses must supply OnCreate and OnShow.
/// </summary>
public abstract class ActivityUI : JDBehaviour
{
	public abstract void OnCreate();

	public abstract void OnShow();

	public virtual void OnClose()
	{
	}

	public virtual void SetAid(int aid)
	{
	}
}
