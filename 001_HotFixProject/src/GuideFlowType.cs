/// <summary>
/// Integer codes for the kinds of step a guide flow can run, from moving to a building to reminding
/// of a task. Codes run from 1 to 46 but the range is not dense: 6 and 8 have no constant, so a
/// table indexed by these values must allow for the holes. Some kinds come in waiting and acting
/// pairs, such as WaitOpenDialog (17) and DoOpenDialog (22), or WaitOpenTabDialog (20) and
/// DoOpenTabDialog (23). Reusing an existing value would make two names compare equal, so a new
/// kind needs a value not listed here.
/// </summary>
public static class GuideFlowType
{
    public const int MoveToBuilding = 1;
    public const int Conversation = 2;
    public const int DoTechResearch = 3;
    public const int WaitOpenBuilding = 4;
    public const int GoToRebel = 5;
    public const int SetShipAtk = 7;
    public const int EnableAutoBuild = 9;
    public const int ChargeSoldiers = 10;
    public const int QuickButton = 11;
    public const int SecondBuilingTeam = 12;
    public const int ShipDetail = 13;
    public const int EnterScene = 14;
    public const int RescueShip = 15;
    public const int SoldierEmploy = 16;
    public const int WaitOpenDialog = 17;
    public const int HighLightMainMenuBtn = 18;
    public const int HighLightPlayerIcon = 19;
    public const int WaitOpenTabDialog = 20;
    public const int FakeBattle = 21;
    public const int DoOpenDialog = 22;
    public const int DoOpenTabDialog = 23;
    public const int BlockUnlock = 24;
    public const int UnlockEquip = 25;
    public const int SoldierEmploySpeedUp = 26;
    public const int DoCloseAllDialog = 27;
    public const int SetPirateSearchLv = 28;
    public const int UpgradeBuildings = 29;
    public const int ReadMail = 30;
    public const int CloseDialogManual = 31;
    public const int UpgradeSameBuilding = 32;
    public const int BranchMission = 33;
    public const int UpgradeEquip2 = 34;
    public const int CollectResource = 35;
    public const int HarvestTech = 36;
    public const int BuildingSpeedUp = 37;
    public const int SweepRebel = 38;
    public const int ModifyShip = 39;
    public const int UnlockTaskBar = 40;
    public const int UpgradeShipLevel = 41;
    public const int OpenQuickMissionList = 42;
    public const int EnterScene2 = 43;
    public const int OpenActivity = 44;
    public const int RemindTask = 45;
    public const int SetAnyShipAtk = 46; 
}
