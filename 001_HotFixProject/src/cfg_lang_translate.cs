/// <summary>
/// One language the chat can translate, keyed by id.
/// </summary>
public class cfg_lang_translate
{
    public int id { get; set; }
    public string lang_code { get; set; }
    public string name { get; set; }
    public bool auto_trans { get; set; }
}
