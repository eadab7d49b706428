/// <summary>
/// Data holder wrapping a single News entry in its news field.
/// </summary>
public class P_ServerNotice
{
    public News news;
}
