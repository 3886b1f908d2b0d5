/*
 * Plays one long scripted session through GameRun.Do, keeps UI snapshots and the ids the servers
 * received, and checks them in separate facts. Run is a Lazy, so the session runs only once, on
 * the first fact that reads Run.Value, and its steps fill the static fields the other facts read.
 * Every fact touches Run.Value before anything else, so no fact reads a field the session has not
 * filled yet. The steps depend on one another through the client's state: the driving assist
 * switched on at the start finishes all three races, and the kart picked in the friend room is the
 * one the team race uses. The session sends server-side pushes through GameRun.Server at fixed
 * points: a game reply and a notify packet, then a relay heartbeat and a relay kick.
 */
using System;
using System.Linq;
using GameServer;
using SelriRex;
using Xunit;

/// Multiplayer (jobs Q1-Q6, Q10, Q11, V1-V5) and the friend duel (P1-P3): from the main menu through
/// the PVP modes, the relay gateway, the relay and the game login into one-player rooms of the
/// stand-in, a race to its result, the server's heartbeats, pushes and kick. One run; the jobs read
/// what it saw.
public class DuelPvpJobTests
{
    /// <summary>
    /// Path prefix of the room window; facts check both for its presence and for its absence in a
    /// snapshot.
    /// </summary>
    const string Room = "GUIManager/CENTER/pvp_start/";
    /// <summary>
    /// Snapshots taken during the session, each the text GameRun.Do returned after one group of
    /// steps.
    /// </summary>
    static string notQualified, friendRoom, kartChanged, trackChanged, menu, matchRoom, starting, result, afterResult, teamResult, idleOut, kicked, duelRoom, duelResult;
    /// <summary>
    /// Ids the relay had received, copied right after the kick and before the duel.
    /// </summary>
    static int[] relay;
    /// <summary>
    /// Whether the result windows showed their winner_first and winner_win objects.
    /// </summary>
    static bool first, teamWon;
    /// <summary>
    /// Lazy's default thread-safe mode runs the session at most once; it returns every id the game
    /// server received up to the end of the duel.
    /// </summary>
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu();
        // the driving assist on (settings, once the menu's buttons answer 5 s after it shows): both races below are driven to their finish by it
        GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/menu_set_icon", "wait 1", "click GUIManager/CENTER/setting/auto_on_btn", "click GUIManager/CENTER/setting/close_btn", "wait 1");
        // This solo-match press is expected to be refused; Q1 looks for the rank B message in this
        // snapshot.
        notQualified = GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 0.3");
        friendRoom = GameRun.Do("click GUIManager/CENTER/pvp_match/friendBtn", "wait 2");
        kartChanged = GameRun.Do("click " + Room + "chooseCar/list1", "click " + Room + "chooseCar/okBtn", "wait 1");
        // The map arrow is clicked once and the snapshot is taken 12 s later; Q3 expects the map
        // name no longer to read Random track.
        trackChanged = GameRun.Do("click " + Room + "mapSelection/rightClick", "wait 12");
        menu = GameRun.Do("click " + Room + "close_btn", "wait 2");
        // Connection upkeep: the game server's heartbeat and a notify push (a friend application).
        Server s = GameRun.Server;
        // Waits for the notify connection in at most 40 steps of half a second, about 20 s, before
        // pushing to it; after the limit the pushes are sent anyway.
        for (int i = 0; i < 40 && !RushServer.Inst.IsNotifyConn(); i++) GameRun.Do("wait 0.5");
        // A reply with id 6 carrying the long 77 goes out on the game port, and an NApplyPacket
        // goes out on the notify port; the 1 s wait after that lets the client take in both.
        s.Push(s.Settings.Game, new Reply(6) { Body = w => w.Write(77L) }.WriteTo);
        s.Push(s.Settings.Notify, RushPacketFactory.Inst.Serialize(new NApplyPacket()));
        GameRun.Do("wait 1");
        matchRoom = GameRun.Do("click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 2");
        starting = GameRun.Do("click " + Room + "startButton", "wait 1.5");
        // Waits up to about 20 s for racing to begin, then DriveToFinish runs the race and takes
        // the result snapshot.
        for (int i = 0; i < 40 && !KartManager.Instance.IsRacing; i++) GameRun.Do("wait 0.5");
        result = DriveToFinish("wait 3");
        first = Player.Player.Find("GUIManager/CENTER/pvp_result/winner_first") != null;
        // Q10 expects this snapshot, taken 12 s after the result, to show the main menu again with
        // no pvp_result.
        afterResult = GameRun.Do("wait 12");
        // A team race, in the rank B kart put on above, to its result.
        GameRun.Do("click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/teamBtn", "wait 2", "click GUIManager/CENTER/pvp_team/chooseCar/okBtn", "click GUIManager/CENTER/pvp_team/start");
        for (int i = 0; i < 40 && !KartManager.Instance.IsRacing; i++) GameRun.Do("wait 0.5");
        teamResult = DriveToFinish("wait 3");
        teamWon = Player.Player.Find("GUIManager/CENTER/pvp_result/winner_win") != null;
        GameRun.Do("wait 12");
        GameRun.Do("click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 2");
        // A relay heartbeat response followed by one zero byte is pushed into a freshly joined
        // match room; Q6 expects the room to be gone after the 21 s wait.
        s.Push(s.Settings.Relay, w => { new RelayHeartResponse().WriteTo(w); w.Write((byte)0); });
        idleOut = GameRun.Do("wait 21");
        GameRun.Do("click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 2");
        // A relay kick is pushed into another fresh match room; one second later Q6 expects the
        // room to be gone and a server-unreachable box to be shown.
        s.Push(s.Settings.Relay, w => { new RelayKickResponse().WriteTo(w); w.Write((byte)0); });
        kicked = GameRun.Do("wait 1");
        relay = s.RelayReceived.ToArray();
        // The friend duel: from the friend list into the duel room, its race, and its result.
        GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/menu_friend_icon", "wait 2");
        // GameRun.Do with no commands gives the current snapshot; this takes the first friend
        // entry whose item icon is the pk sprite and is not grey, and First throws if no such line
        // exists.
        string pk = GameRun.Do().Split('\n').First(l => l.Contains("/itemicon  sprite icon_pk") && !l.Contains("grey"));
        // The entry's path up to /itemicon, plus /giftBtn, is the button that opens the duel room.
        duelRoom = GameRun.Do("click " + pk.Substring(0, pk.IndexOf("/itemicon")) + "/giftBtn", "wait 2");
        GameRun.Do("click GUIManager/CENTER/pve_friend/startButton", "wait 2");
        for (int i = 0; i < 40 && !KartManager.Instance.IsRacing; i++) GameRun.Do("wait 0.5");
        duelResult = DriveToFinish("wait 6");
        return GameRun.Server.Received.ToArray();
    });

    /// Frames run unpaced until the race ends, then the result's wait at the wall clock's pace.
    static string DriveToFinish(string wait)
    {
        UnityEngine.Engine.RealTime = false;
        try { for (int i = 0; i < 80 && !KartManager.Instance.IsRaceEnd; i++) GameRun.Do("wait 1"); }
        finally { UnityEngine.Engine.RealTime = true; }
        return GameRun.Do(wait);
    }

    [Fact]
    public void Q1_SoloRaceNeedsARankBKart()
    {
        Assert.NotEmpty(Run.Value);
        Assert.Contains("MessageBox/message  label \"Drivers ranked B or above can race others.\"", notQualified);
    }

    [Fact]
    public void Q2_Q5_Q6_FriendRoomEnteredKartChangedAndLeft()
    {
        // Each of these ids must appear at least once among what the game server received.
        foreach (int id in new[] { 2, 262, 292, 272 }) Assert.Contains(id, Run.Value);
        Assert.Contains(Room + "roomTitle  label \"Friends race\"", friendRoom);
        Assert.Contains(Room + "player_list0/playername  label \"Ayla\"", friendRoom);
        Assert.Contains(Room + "player_list0/m_carname  label \"Comet\"", friendRoom);
        Assert.Contains(Room + "player_list0/m_carname  label \"Thunder\"", kartChanged);
        Assert.DoesNotContain(Room, menu);
        Assert.Contains("GUIManager/CENTER/main_menu/pvpbtn", menu);
    }

    [Fact]
    public void Q3_HostChangesTheTrack()
    {
        Assert.True(Run.Value.Count(id => id == 260) >= 2);
        Assert.Contains(Room + "mapSelection/mapName  label \"Random track\"", friendRoom);
        // The negative lookahead accepts any map name except Random track.
        Assert.Matches("mapSelection/mapName  label \"(?!Random track)[^\"]+\"", trackChanged);
    }

    [Fact]
    public void Q4_ReadyInAMatchRoomStartsTheCountdown()
    {
        Assert.Contains(265, Run.Value);
        Assert.Contains(Room + "roomTitle  label \"Item race\"", matchRoom);
        Assert.Contains(Room + "startLabel  label \"Ready\"", matchRoom);
        // Any of the digits 1, 2 or 3 on the final countdown passes.
        Assert.Matches("finalCountDown  label \"[123]\"", starting);
    }

    [Fact]
    public void V1_V2_V5_HeartbeatsAreAnsweredAndANotifyPushIsHandedOn()
    {
        Assert.Contains(5, Run.Value);
        Assert.Contains(RelayHeartRequest.RELAY_HEART_REQ, relay);
        // A count check, not a presence check: id 2568 must have arrived at least twice over the
        // session.
        Assert.True(Run.Value.Count(id => id == 2568) >= 2);
    }

    [Fact]
    public void Q10_Q11_RaceEndShowsThePvpResultThenTheMenu()
    {
        foreach (int id in new[] { 774, 776 }) Assert.Contains(id, Run.Value);
        Assert.Contains(RelayDispatchRequest.RELAY_DISPATCH_REQ, relay);
        Assert.Contains("pvp_result/m_LblGoldAdd  label \"+300\"", result);
        Assert.Contains("pvp_result/m_LabelMyWin  label \"1 wins in a row\"", result);
        Assert.Contains("pvp_result/players0/name  label \"Ayla\"", result);
        Assert.Contains("pvp_result/m_carExpLable  label \"0/100\"", result);
        Assert.True(first);
        Assert.DoesNotContain("pvp_result", afterResult);
        Assert.Contains("GUIManager/CENTER/main_menu/pvpbtn", afterResult);
    }

    [Fact]
    public void Q11_TeamRaceShowsItsResultAndTheTeamsWin()
    {
        Assert.Contains(778, Run.Value);
        Assert.Contains("pvp_result/m_score/NumScore  label \"+25\"", teamResult);
        Assert.Contains("pvp_result/players0/name  label \"Ayla\"", teamResult);
        Assert.True(teamWon);
    }

    [Fact]
    public void Q6_V4_IdleRoomIsLeftAndARelayKickClosesTheRoom()
    {
        // Id 272 must have been received exactly twice over the whole session, so one extra or one
        // missing fails the fact.
        Assert.Equal(2, Run.Value.Count(id => id == 272));
        Assert.DoesNotContain(Room, idleOut);
        Assert.Contains("MessageBox/message  label \"Cannot reach the server.\"", kicked);
        Assert.DoesNotContain(Room, kicked);
    }

    [Fact]
    public void P1_P2_P3_FriendDuelRacesAndShowsTheDuelResult()
    {
        // The duel's result is read from its own window, pve_friend_result, not from pvp_result.
        foreach (int id in new[] { 2818, 2830 }) Assert.Contains(id, Run.Value);
        Assert.Contains("pve_friend/friend/player_info/playername", duelRoom);
        Assert.Contains("pve_friend_result/m_LabelMyWin  label \"Won\"", duelResult);
        Assert.Contains("pve_friend_result/m_LblGoldAdd  label \"+200\"", duelResult);
    }
}
