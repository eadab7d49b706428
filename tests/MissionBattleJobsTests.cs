using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

public class MissionBattleRunFixture : IDisposable
{
    public readonly PlayerRun Run = new PlayerRun();
    public readonly string Output;

    public MissionBattleRunFixture()
    {
        const string M = "Loading/pfb_MainMenuBottom/";
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "missions") +
            "click " + M + "Canvas/Menu/Button_Root_Main/Button_Stages\nwait 30\n" +
            "click Dialogs/_D_Stages/Scroll View/Viewport/Content/Item[1]/StageItem(Clone)[2]/Boss/Button\nwait 10\nclick Dialogs/_D_StageDetail/Main/BtnAttack\nwait 10\nuntil 战斗胜利\nshow all\n");
    }

    public void Dispose() => Run.Dispose();
}

public class MissionBattleJobsPlayerTests : IClassFixture<MissionBattleRunFixture>
{
    readonly MissionBattleRunFixture _f;
    public MissionBattleJobsPlayerTests(MissionBattleRunFixture f) => _f = f;

    [Fact]
    public void Explore() => Assert.Contains("x", _f.Output);
}
