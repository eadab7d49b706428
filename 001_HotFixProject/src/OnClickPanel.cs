/// <summary>
/// Extends NamePanel with one hook that sets up the button function.
/// </summary>
public interface OnClickPanel : NamePanel
{
	void SetButtonFunction();
}
