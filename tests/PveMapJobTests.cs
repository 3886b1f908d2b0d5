using System;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

/// The PVE map with chapter 1's six checkpoints at three stars (jobs O2, O3, O5): its progress and star
/// rewards are taken once each, chapter 2 is unlocked and its first checkpoint opened, and the team
/// checkpoint starts its race with a friend chosen as partner. One run; the jobs read what it saw.
public class PveMapJobTests
{
    const string Map = "GUIManager/CENTER/pve_map/", Info = Map + "maps0/infoPanel/";
    static string rewards, again, unlocked, chosen, race;
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu(r =>
        {
            var points = new JsonObject();
            for (int i = 101; i <= 106; i++) points[i.ToString()] = new JsonObject { ["pvePointIdx"] = i, ["star"] = 3 };
            r.Player["userPveDic"] = new JsonObject { ["1"] = new JsonObject { ["pveIdx"] = 1, ["userPveDic"] = points } };
            r.Player["userPveDetailDic"] = new JsonObject { ["1"] = new JsonObject { ["pveIdx"] = 1, ["starAward"] = 0 } };
        });
        // all of chapter 1 passed, the map opens on the next difficulty: back to the normal one
        GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/pvebtn", "wait 2", "click " + Map + "normal", "wait 1");
        rewards = GameRun.Do("click " + Map + "maps0/progressReward", "wait 1", "click " + Map + "maps0/starReward", "wait 1");
        again = GameRun.Do("click " + Map + "maps0/progressReward", "wait 0.5");
        unlocked = GameRun.Do("wait 3", "click " + Map + "to_right", "click " + Map + "maps1/unlock", "wait 2", "click " + Map + "maps1/p0", "wait 2");
        GameRun.Do("click " + Map + "maps1/infoPanel/close", "wait 1", "click " + Map + "to_left", "wait 1", "click " + Map + "maps0/p5", "wait 2");
        chosen = GameRun.Do("click " + Info + "teamplayer2", "wait 2", "click " + Info + "choosePartner/cells1", "click " + Info + "choosePartner/btnYes", "wait 1");
        race = GameRun.Do("click " + Info + "start", "wait 6");
        return GameRun.Server.Received.ToArray();
    });

    [Fact]
    public void O2_O3_WithTheStarsEachRewardIsTakenOnceAndTheNextChapterOpens()
    {
        foreach (int id in new[] { 4364, 4366, 4368 }) Assert.Contains(id, Run.Value);
        Assert.Contains(Map + "maps0/starRewardIcon  sprite pve_chest_3", rewards);
        Assert.Contains(Map + "maps0/progressCarPlate  sprite checkpoint0_grey", rewards);
        Assert.Contains("top_bar/money  label \"14100\"", rewards);
        Assert.Contains("MessageBox/message  label \"" + AssetSysTextManager.Inst.GetText("ALREADY_REWARDED") + "\"", again);
        Assert.Contains("top_bar/money  label \"14100\"", again);
        Assert.Contains(Map + "maps1/infoPanel/name  label \"Knock-out\"", unlocked);
    }

    [Fact]
    public void O5_TeamCheckpointStartsWithTheChosenPartner()
    {
        Assert.NotEmpty(Run.Value);
        Assert.Contains(Info + "teamplayer2/caricon  sprite kart_breeze", chosen);
        Assert.Equal(10004, PveManager.Instance.PartnerId);
        Assert.Contains("ingame_panel/TopMap/RankPos1/OtherSign  sprite point_blue", race);
    }
}
