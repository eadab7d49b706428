/// <summary>
/// Payment product row, keyed by id.
/// </summary>
public class cfg_payment
{
    public int id { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public int qua { get; set; }
    public double price { get; set; }
    public int intimacy { get; set; }

/// <summary>
/// Price in the store currency.
/// </summary>
public float GetPrice()
{
    return (float)price;
}

/// <summary>
/// Shop intimacy (exp) the purchase gives.
/// </summary>
public int Get_Intimacy()
{
    return intimacy;
}
}
