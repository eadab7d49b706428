/// <summary>
/// Test opens the _D_Cdkey dialog, and TestListView builds a one-entry server list locally.
/// </summary>
public class TestDialog
{
    private void TestListView()
    {
        P_ServerList serverList = new P_ServerList();
        serverList.serverlist = new ServerInfo[]{
             new ServerInfo(){ index = "1011", name = "h1", state = 0 },
         };
    }

    public static void Test()
    {
        DialogManager.Show<_D_Cdkey>().OnShow();
    }
	
	
}
