using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// The single-player race (jobs O1-O4, O8-O11): one run from the main menu opens the PVE map, tries the
/// rewards and the unlock without stars, opens the first checkpoint and starts its race, then pauses,
/// restarts and drives it to the result; the jobs read what the screen showed on the way.
public class PveRaceJobTests
{
    const string Map = "GUIManager/CENTER/pve_map/";
    static string map, reward, unlock, detail, race;
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu();
        // the driving assist on (settings, once the menu's buttons answer 5 s after it shows), so the kart follows the track where no key steers it
        GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/menu_set_icon", "wait 1", "click GUIManager/CENTER/setting/auto_on_btn", "click GUIManager/CENTER/setting/close_btn", "wait 1");
        map = GameRun.Do("click GUIManager/CENTER/main_menu/pvebtn", "wait 2");
        reward = GameRun.Do("click " + Map + "maps0/progressReward", "wait 1");
        unlock = GameRun.Do("wait 3", "click " + Map + "to_right", "click " + Map + "maps1/unlock", "wait 1");
        detail = GameRun.Do("wait 3", "click " + Map + "to_left", "click " + Map + "maps0/p0", "wait 2");
        race = GameRun.Do("click " + Map + "maps0/infoPanel/start", "wait 6");
        return GameRun.Server.Received.ToArray();
    });

    const string Pause = "GUIManager/CENTER/pve_pause/", Hud = "GUIManager/CENTER/ingame_panel/", Result = "GUIManager/CENTER/pve_result/";
    static string paused, pausedLater, hud, result, back;
    /// The race started above is paused, resumed and restarted, then driven by keys (steer, drift, the
    /// bought item of slot 2) and the assist to the finish (frames run unpaced there), and the result
    /// screen leads back to the map.
    static readonly Lazy<int[]> Drive = new Lazy<int[]>(() =>
    {
        Assert.NotEmpty(Run.Value);
        paused = GameRun.Do("click " + Pause + "pause_btn", "wait 1");
        pausedLater = GameRun.Do("wait 1");
        GameRun.Do("click " + Pause + "resume_btn", "click " + Pause + "restart_btn", "wait 6");
        hud = GameRun.Do("key LeftArrow down", "wait 0.3", "key LeftArrow up", "key RightShift down", "key RightShift up", "wait 1", "key CapsLock down", "key CapsLock up", "wait 1");
        Engine.RealTime = false;
        try { for (int i = 0; i < 90 && !KartManager.Instance.IsRaceEnd; i++) GameRun.Do("wait 1"); } finally { Engine.RealTime = true; }
        result = GameRun.Do("wait 6");
        back = GameRun.Do("click " + Result + "m_closebtn", "wait 4");
        return GameRun.Server.Received.ToArray();
    });

    static bool drifted;
    static string afterDrift;
    /// Back on the map after the result, the checkpoint is raced again with the driving assist off: the
    /// drift button shows once the kart is up to speed, a press on it drifts, and a second ends the
    /// drift with its gauge part filled.
    static readonly Lazy<string> Drift = new Lazy<string>(() =>
    {
        Assert.NotEmpty(Drive.Value);
        GameRun.Do("click " + Map + "back_btn", "wait 5", "click GUIManager/CENTER/main_menu/menu_set_icon", "wait 1", "click GUIManager/CENTER/setting/auto_off_btn", "click GUIManager/CENTER/setting/close_btn", "wait 1");
        string atSpeed = GameRun.Do("click GUIManager/CENTER/main_menu/pvebtn", "wait 2", "click " + Map + "maps0/p0", "wait 2", "click " + Map + "maps0/infoPanel/start", "wait 5");
        GameRun.Do("press " + Hud + "Control/DriftButton down", "press " + Hud + "Control/DriftButton up", "wait 0.5");
        drifted = KartManager.Instance.goPlayKart_.Drifted;
        afterDrift = GameRun.Do("press " + Hud + "Control/DriftButton down", "press " + Hud + "Control/DriftButton up", "wait 0.5");
        return atSpeed;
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

    [Fact]
    public void O9_O10_O11_RaceIsPausedRestartedDrivenWithAnItemToTheFinishAndShowsTheResult()
    {
        int[] sent = Drive.Value;
        Assert.DoesNotContain("pvp_result", race);
        Assert.Contains(Hud + "TopInfo/MaxLap  sprite 3", race);
        Assert.Contains(Hud + "TopMap/RankPos0/MyRank  label", race);
        string clock = paused.Split('\n').First(l => l.Contains("TopInfo/GameTime"));
        Assert.Contains(clock, pausedLater);
        Assert.Equal(2, sent.Count(id => id == 4356));
        Assert.Contains(Hud + "TopInfo/CurrentLap  sprite 1", hud);
        Assert.Contains(Hud + "Item/ItemSprite2  sprite icon0", hud);
        Assert.Contains(4362, sent);
        Assert.Equal(1, sent.Count(id => id == 4358));
        Assert.Contains(Result + "players0/name  label \"" + KartOptions.Instance.DefaultUserName + "\"", result);
        Assert.Contains(Result + "players1/name  label \"Bram\"", result);
        Assert.Contains(Result + "m_SpriteStar3  sprite Star\n", result);
        Assert.DoesNotContain(Hud, result);
        Assert.Contains(Result + "m_LblGoldAdd  label \"+200\"", result);
        Assert.Contains(Result + "m_carExpLable  label \"0/300\"", result);
        Assert.Contains(Map + "maps0/haved_stars_label  label \"3/18\"", back);
        Assert.Contains(Map + "maps0/p1/normal  sprite point_102\n", back);
    }

    [Fact]
    public void R2_DriftButtonShowsAtSpeedWithoutTheAssistAndAPressDriftsAndFillsTheGauge()
    {
        Assert.Contains(Hud + "Control/DriftButton  button", Drift.Value);
        Assert.True(drifted);
        Assert.Contains(Hud + "Control/drift_slider  slider 0.", afterDrift);
    }
}
