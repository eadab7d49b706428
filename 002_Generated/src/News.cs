/// <summary>
/// Plain data holder for one news entry: its text, an integer is_force value and a numeric id.
/// </summary>
public class News
{
	public string news;
	public int is_force;
	public int news_id;
}
