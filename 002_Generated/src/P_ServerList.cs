/// <summary>
/// Data holder for a server array, login_sid, login_channel and a news array.
/// </summary>
public class P_ServerList
{
    public ServerInfo[] serverlist;

    public int login_sid;

    public string login_channel;

    public News[] news;
}
