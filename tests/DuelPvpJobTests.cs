using System;
using Xunit;

/// Multiplayer (jobs Q1, Q2, Q4, Q5, Q6): from the main menu through the PVP modes, the relay
/// gateway, the relay and the game login into one-player rooms of the stand-in. One run; the
/// jobs read what it saw.
public class DuelPvpJobTests
{
    const string Room = "GUIManager/CENTER/pvp_start/";
    static string notQualified, friendRoom, kartChanged, menu, matchRoom, starting;
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu();
        notQualified = GameRun.Do("wait 5", "click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 0.3");
        friendRoom = GameRun.Do("click GUIManager/CENTER/pvp_match/friendBtn", "wait 2");
        kartChanged = GameRun.Do("click " + Room + "chooseCar/list1", "click " + Room + "chooseCar/okBtn", "wait 1");
        menu = GameRun.Do("click " + Room + "close_btn", "wait 2");
        matchRoom = GameRun.Do("click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/selfBtn", "wait 2");
        starting = GameRun.Do("click " + Room + "startButton", "wait 1.5");
        return GameRun.Server.Received.ToArray();
    });

    [Fact]
    public void Q1_SoloRaceNeedsARankBKart()
    {
        Assert.NotEmpty(Run.Value);
        Assert.Contains("MessageBox/message  label \"Drivers ranked B or above can race others.\"", notQualified);
    }

    [Fact]
    public void Q2_Q5_Q6_FriendRoomEnteredKartChangedAndLeft()
    {
        foreach (int id in new[] { 2, 262, 292, 272 }) Assert.Contains(id, Run.Value);
        Assert.Contains(Room + "roomTitle  label \"Friends race\"", friendRoom);
        Assert.Contains(Room + "player_list0/playername  label \"Ayla\"", friendRoom);
        Assert.Contains(Room + "player_list0/m_carname  label \"Comet\"", friendRoom);
        Assert.Contains(Room + "player_list0/m_carname  label \"Thunder\"", kartChanged);
        Assert.DoesNotContain(Room, menu);
        Assert.Contains("GUIManager/CENTER/main_menu/pvpbtn", menu);
    }

    [Fact]
    public void Q4_ReadyInAMatchRoomStartsTheCountdown()
    {
        Assert.Contains(265, Run.Value);
        Assert.Contains(Room + "roomTitle  label \"Item race\"", matchRoom);
        Assert.Contains(Room + "startLabel  label \"Ready\"", matchRoom);
        Assert.Matches("finalCountDown  label \"[123]\"", starting);
    }
}
