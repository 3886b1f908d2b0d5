/*
 * Drives the game once from launch to the main menu through GameRun. The run sits behind a Lazy,
 * so it happens on the first use of Run.Value, and every test then reads the same captured screens
 * and received message ids. The game's statics are shared across the process, so only one such run
 * is made. Tests that relaunch do so on top of it and read the PlayerPrefs it left behind.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// The start (jobs A1-A8, C1, C3, C4), through GameRun: one run from launch to the main menu (the
/// game's statics live for the process); the jobs read what it saw.
public class StartTests
{
    static string menu, menuLater;
    /// <summary>
    /// Lazy's default mode runs this body once even if tests race on it. It captures the menu
    /// screen, then the screen returned by the "wait 2" command, and returns an array copy of every
    /// id the server received.
    /// </summary>
    static readonly Lazy<int[]> Run = new Lazy<int[]>(() =>
    {
        GameRun.ToMainMenu();
        menu = GameRun.Player.Screen();
        menuLater = GameRun.Do("wait 2");
        return GameRun.Server.Received.ToArray();
    });

    [Fact]
    public void A1_VersionFileMissingShowsItsMessageBox()
    {
        // The bad and the forced-upgrade files are CoreTests' version check.
        GameRun.Launch(v => null);
        Assert.Contains("MessageBox/message  label \"" + AssetSysTextManager.Inst.GetText("LT_CANNOT_CONNECT_SERVER"), GameRun.Player.Screen());
    }

    [Fact]
    public void A2_A3_ServerRowsListedAndTheChoiceRemembered()
    {
        // Touching Run.Value first makes sure the shared run has already stored its server choice
        // before the prefs are read.
        Assert.NotEmpty(Run.Value);
        Assert.Equal(2, PlayerPrefs.GetInt("userDivisionIdx"));
        Assert.Equal("Local 2", PlayerPrefs.GetString("userDivisionName"));
        GameRun.Launch();
        // After the relaunch, dismissing the notice lists the servers. The second row must show
        // the remembered name, and only that row may carry the last-used marker.
        Assert.Contains("severItemObj(Clone)[1]/namelabel  label \"Local 2\"", GameRun.Do("click " + GameRun.ServerPanel + "Notice_okbtn"));
        Assert.NotNull(Player.Player.Find(GameRun.ServerPanel + "itemparent/severItemObj(Clone)[1]/lastUseObj"));
        Assert.Null(Player.Player.Find(GameRun.ServerPanel + "itemparent/severItemObj(Clone)[0]/lastUseObj"));
    }

    [Fact]
    public void A3_TheOnlyServerRowIsTakenWhenNoneWasChosen()
    {
        Assert.NotEmpty(Run.Value);
        PlayerPrefs.DeleteKey("userDivisionIdx");
        // A version file that lists one server.
        GameRun.Launch(v => string.Join("\n", v.Split('\n').Where(l => !l.Contains("<division idx=\"2\""))));
        GameRun.Do("click " + GameRun.ServerPanel + "Notice_okbtn", "click " + GameRun.ServerPanel + "okbtn", "click " + GameRun.ServerPanel + "loginInGameObj");
        Assert.Equal(1, PlayerPrefs.GetInt("userDivisionIdx"));
    }

    [Fact]
    public void A4_to_A8_GatewayLoginInfoAndConfigThenTheMainMenu()
    {
        // Each id must appear somewhere among the ids the server received during the shared run;
        // order is not checked.
        foreach (int id in new[] { 2, 16, 11, 1030 }) Assert.Contains(id, Run.Value);
        Assert.Contains("GUIManager/CENTER/main_menu/", menu);
    }

    [Fact]
    public void C1_FirstPullsShowTheirBadges()
    {
        foreach (int id in new[] { 2824, 2568, 5376, 5120 }) Assert.Contains(id, Run.Value);
        foreach (string badge in new[] { "mail_count  label \"!\"", "new_friend  label \"1\"", "missionNewCount  label \"1\"" }) Assert.Contains(badge, menu);
    }

    [Fact]
    public void C3_TopBarShowsTheSeedPlayer()
    {
        Assert.NotEmpty(Run.Value);
        foreach (string shown in new[] { "name  label \"Ayla\"", "money  label \"12800\"", "diamond  label \"320\"", "oil  label \"42/72\"", "level  label \"LV.6\"" })
            Assert.Contains("top_bar/" + shown, menu);
    }

    [Fact]
    public void C4_OilRefreshCountsDown()
    {
        Assert.Contains(1024, Run.Value);
        Assert.Matches("oilCountdown  label \"01 : 5[0-9]\"", menu);
        Assert.Matches("oilCountdown  label \"01 : 5[0-9]\"", menuLater);
        // The two screens must differ while both still match the pattern, so the countdown moved
        // during the wait without leaving that range.
        Assert.NotEqual(menu, menuLater);
    }
}
