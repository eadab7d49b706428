/// <summary>
/// Mail template, keyed by id; type 1 = system mail, else report.
/// </summary>
public class cfg_mail
{
    public int id { get; set; }
    public int type { get; set; }
    public string in_title { get; set; }
    public string in_desc { get; set; }
    public string out_title { get; set; }
    public string out_desc { get; set; }
}
