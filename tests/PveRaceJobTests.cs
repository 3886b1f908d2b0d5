using System;
using System.Linq;
using Xunit;

/// The single-player race (jobs O1-O4, O8): one run from the main menu opens the PVE map, tries the
/// rewards and the unlock without stars, opens the first checkpoint and starts its race; the jobs
/// read what the screen showed on the way.
public class PveRaceJobTests
{
    const string Map = "GUIManager/CENTER/pve_map/";
    static string map, reward, unlock, detail, race;
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu();
        map = GameRun.Do("click GUIManager/CENTER/main_menu/pvebtn", "wait 2");
        reward = GameRun.Do("click " + Map + "maps0/progressReward", "wait 1");
        unlock = GameRun.Do("wait 3", "click " + Map + "to_right", "click " + Map + "maps1/unlock", "wait 1");
        detail = GameRun.Do("wait 3", "click " + Map + "to_left", "click " + Map + "maps0/p0", "wait 2");
        race = GameRun.Do("click " + Map + "maps0/infoPanel/start", "wait 6");
        return GameRun.Server.Received.ToArray();
    });

    static string Text(string key) { return AssetSysTextManager.Inst.GetText(key); }

    [Fact]
    public void O1_MapShowsChapterCheckpointsLocksAndStars()
    {
        Assert.NotEmpty(Run.Value);
        Assert.Contains(Map + "maps0/title  label \"Chapter 1\"", map);
        Assert.Contains(Map + "maps0/p0/normal  sprite point_101\n", map);
        Assert.Contains(Map + "maps0/p1/normal  sprite point_102_grey", map);
        Assert.Contains(Map + "maps0/haved_stars_label  label \"0/18\"", map);
        Assert.Contains(Map + "normal  button disabled", map);
    }

    [Fact]
    public void O2_O3_RewardAndUnlockAreRefusedWithoutStars()
    {
        Assert.NotEmpty(Run.Value);
        Assert.Contains(Text("NOT_QUALIFIED_FOR_REWARD"), reward);
        Assert.Contains(Text("NOT_ENOUGH_STARS"), unlock);
        Assert.DoesNotContain(4368, Run.Value);
    }

    [Fact]
    public void O4_O8_DetailShowsGoalsAndCostThenStartLoadsTheRace()
    {
        Assert.Contains(4356, Run.Value);
        Assert.Contains("infoPanel/name  label \"Warm-up\"", detail);
        Assert.Contains("infoPanel/cost_oil  label \"5\"", detail);
        Assert.Contains("infoPanel/infoRuleLabel  label \"Finish first\"", detail);
        Assert.Contains("ingame_panel/gameTip  label \"" + Text("GAME_TIP1") + "\"", race);
        Assert.DoesNotContain(Map, race);
    }
}
