/// <summary>
/// Data holder for one server entry. ToString includes name, address, index, platform and state,
/// but not uid, ulevel, uname or uphoto.
/// </summary>
public class ServerInfo
{
    public string address;

    public string index;

    public string name;

    public string platform;

    public int state;

    public int uid;

    public int ulevel;

    public string uname;

    public int uphoto;

    public override string ToString()
    {
        return string.Format("name={0}, address={1}, index={2}, platform={3}, state={4}", new object[]
        {
            name,
            address,
            index,
            platform,
            state
        });
    }
}
