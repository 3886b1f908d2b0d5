using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// Account, main menu navigation, top bar and settings, through the Player against the stand-in servers.
public class AccountMenuJobTests
{
    /// <summary>
    /// Prefixes of the screen paths; a control name appended to one gives the path that click, type
    /// and the asserts use.
    /// </summary>
    const string Menu = "GUIManager/CENTER/main_menu/", Set = "GUIManager/CENTER/setting/", Nick = "GUIManager/CENTER/create_user/";
    static Server menuServer;

    /// The main menu of the seed player, launched again if another run came in between.
    static void ToMenu()
    {
        // Another launch gives GameRun.Server a new object, so the menu seen last is gone and a
        // new one must be reached.
        if (menuServer != null && menuServer == GameRun.Server) return;
        GameRun.ToMainMenu();
        GameRun.Do("wait 4");
        menuServer = GameRun.Server;
    }

    /// <summary>
    /// Looks a text key up in the game's text table, so asserts match the words shown and not the
    /// key.
    /// </summary>
    static string Text(string key) { return AssetSysTextManager.Inst.GetText(key); }

    [Fact]
    public void B1_CreateCharacterRefusedNamesThenAFemaleDriver()
    {
        // The hook empties the seed player's name before launch, so the game opens create_user
        // instead of the menu, as the next assert checks.
        GameRun.ToMainMenu(r => r.Player["name"] = "");
        Assert.Contains(Nick + "ok_btn", GameRun.Do("wait 1"));
        // The random name button must fill the field with letters only.
        Assert.Matches("create_user/nick_name  input \"[A-Za-z]+\"", GameRun.Do("click " + Nick + "random_nick_name_btn"));
        // Each entry is a name and the text key of the error tip it must bring up; for example
        // Ayla! expects the text of NAME_ILLEGAL.
        foreach (var refused in new[] { "Bram NICK_NAME_REPEAT", "Ayla! NAME_ILLEGAL", "Maximiliankartrider NAME_LONGTH_OVERFLOW", "Admin NAME_ILLEGAL" })
        {
            string[] w = refused.Split(' ');
            Assert.Contains("errorTip  label \"" + Text(w[1]) + "\"", GameRun.Do("type " + Nick + "nick_name " + w[0], "click " + Nick + "ok_btn", "wait 0.4"));
            GameRun.Do("wait 1.2");
        }
        // Only the accepted name closes create_user; the female choice shows as head face_2 in the
        // top bar.
        string screen = GameRun.Do("click " + Nick + "sex_female", "type " + Nick + "nick_name Zora", "click " + Nick + "ok_btn", "wait 1.5");
        Assert.Contains("top_bar/name  label \"Zora\"", screen);
        Assert.Contains("top_bar/head  sprite face_2", screen);
        Assert.DoesNotContain(Nick, screen);
        Assert.Equal("402", GameRun.Server.Record.Player["itemChar"].ToString());
        // Five ok clicks each send 1026 once: the four refused names plus Zora.
        Assert.Equal(5, GameRun.Server.Received.Count(id => id == 1026));
    }

    [Fact]
    public void B3_PersonalCardShowsRankLevelExpAndWinRate()
    {
        ToMenu();
        // The win rate is the last rank reply's: the second opening shows it.
        GameRun.Do("click " + Menu + "personDetail", "wait 1", "click GUIManager/CENTER/personal_info/close", "wait 1.2");
        string card = GameRun.Do("click " + Menu + "personDetail", "wait 1");
        foreach (string shown in new[] { "rank  label \"2\"", "level  label \"LV.6\"", "exp  label \"1500/2100\"", "winrate  label \"70%\"", "score  label \"250\"", "scoreLevel  sprite level_3" })
            Assert.Contains("GUIManager/CENTER/personal_info/" + shown, card);
        // Closing the card must leave no personal_info line on screen.
        Assert.DoesNotContain("personal_info/", GameRun.Do("click GUIManager/CENTER/personal_info/close", "wait 1"));
    }

    [Fact]
    public void C2_MainMenuButtonsOpenTheirWindows()
    {
        ToMenu();
        // Each pair is a main-menu button and the window whose lines must appear once it is
        // clicked and 1.3 s pass.
        string[] pairs = { "pvebtn pve_map", "mailbtn mail", "treasureBtn treasure", "assignBtn assign", "missionBtn mission", "pvpbtn pvp_match",
            "menu_friend_icon friend", "menu_rank_icon rank", "menu_reward_icon achievement", "oilBtn popup_money_shop_new", "beibaoBtn bag",
            "talkBtn chat_dialog", "activityBtn activity", "vipBtn vipdetail", "monthBtn month_card" };
        foreach (string[] p in pairs.Select(p => p.Split(' ')))
            Assert.Contains("GUIManager/CENTER/" + p[1] + "/", GameRun.Do("click " + Menu + p[0], "wait 1.3"));
        // The windows opened here stay on screen, so the next fact launches again.
        menuServer = null;
    }

    [Fact]
    public void S1_to_S6_SettingsKeptAcrossARestart()
    {
        ToMenu();
        Assert.Contains(Set + "music_on_btn  toggle True", GameRun.Do("click " + Menu + "menu_set_icon", "wait 1"));
        // Buttons that move each setting away from how a new run starts, music on being checked
        // first.
        string[] off = { "music_off_btn", "sound_off_btn", "auto_on_btn", "gravity_on_btn", "graphic_low_btn" };
        // One Do call: the five clicks, then close and a wait.
        GameRun.Do(off.Select(b => "click " + Set + b).Concat(new[] { "click " + Set + "close_btn", "wait 1" }).ToArray());
        Assert.DoesNotContain(Set, GameRun.Player.Screen());
        // Forces the next ToMenu to launch again, so the settings below are read after a restart.
        menuServer = null;
        ToMenu();
        string screen = GameRun.Do("click " + Menu + "menu_set_icon", "wait 1");
        foreach (string b in off) Assert.Contains(Set + b + "  toggle True", screen);
        // The stored values follow the order of off: music and sound 0 for off, DIRECTOR 1 for
        // auto on, the gravity key prefixed with the character id 1 for on, and the screen DPI key
        // 0 for low graphics.
        Assert.Equal(new[] { 0, 0, 1, 1, 0 }, new[] { "MUSIC", "SOUND", "DIRECTOR", KartOptions.Instance.CharID + "GRAVITY", "exFixedScreenDPIstate" }.Select(k => PlayerPrefs.GetInt(k)));
        // Turns every setting back, since PlayerPrefs stays in its file for the facts that follow.
        GameRun.Do("click " + Set + "music_on_btn", "click " + Set + "sound_on_btn", "click " + Set + "auto_off_btn", "click " + Set + "gravity_off_btn", "click " + Set + "graphic_mid_btn", "click " + Set + "close_btn", "wait 1");
    }

    [Fact]
    public void S9_ConfirmBoxCancelClosesItAndOkRunsItsCallback()
    {
        ToMenu();
        const string Info = "GUIManager/CENTER/pve_map/maps0/infoPanel/";
        // With no oil the level cannot start, so the start button brings up the message box.
        KartOptions.Instance.CurrnetOil = 0;
        GameRun.Do("click " + Menu + "pvebtn", "wait 3", "click GUIManager/CENTER/pve_map/maps0/p0", "wait 2");
        Assert.Contains("MessageBox/message  label \"" + Text("NO_POWER_FOR_MATCH") + "\"", GameRun.Do("click " + Info + "start", "wait 1"));
        // Counted before the box is answered: the assert below proves cancel sends no 3328 and ok
        // exactly one.
        int shops = GameRun.Server.Received.Count(id => id == 3328);
        Assert.DoesNotContain("MessageBox/", GameRun.Do("click MessageBox/bty_cancel", "wait 1"));
        Assert.Contains("popup_money_shop_new/", GameRun.Do("click " + Info + "start", "wait 1", "click MessageBox/bty_ok", "wait 2"));
        Assert.Equal(shops + 1, GameRun.Server.Received.Count(id => id == 3328));
        // The money shop is left open, so the next fact launches again.
        menuServer = null;
    }

    [Fact]
    public void S8_SoundEventsPlayTheirClipsUnlessSoundIsOff()
    {
        ToMenu();
        // The stub AudioSource plays nothing but keeps clip names, so plays can be counted.
        AudioSource source = GameObject.Find("AudioManager").GetComponentInChildren<AudioSource>();
        Core.EventSystem.PlayButtonClickSound();
        Assert.Equal("ui_button", source.played.Last());
        int played = source.played.Count;
        // Sound off is clicked without closing the settings; the same click sound must then add
        // nothing.
        GameRun.Do("click " + Menu + "menu_set_icon", "wait 1", "click " + Set + "sound_off_btn");
        Core.EventSystem.PlayButtonClickSound();
        Assert.Equal(played, source.played.Count);
        // Restores sound and closes the settings for later facts.
        GameRun.Do("click " + Set + "sound_on_btn", "click " + Set + "close_btn", "wait 1");
    }

    [Fact]
    public void C8_AServerBroadcastScrollsAcrossTheMarquee()
    {
        ToMenu();
        // At this speed (the prefab's to set) a line crosses in about 3 s, then the next one follows.
        GameObject.Find("BroadCast").GetComponent<BroadCast>().speed = 480;
        GameRun.Server.Broadcast("Bram won a gold kart");
        GameRun.Server.Broadcast("Dara won a silver kart");
        // The first line is on the marquee after 1 s, the second after 3 s more, once the first
        // has crossed.
        Assert.Contains("BroadCast/label  label \"Bram won a gold kart\"", GameRun.Do("wait 1"));
        Assert.Contains("BroadCast/label  label \"Dara won a silver kart\"", GameRun.Do("wait 3"));
    }

    [Fact]
    public void A10_ALoginWithoutActivationCodeOpensTheGateAndCancelGoesBack()
    {
        // The launch below replaces the menu whatever happens, so ToMenu must not reuse the old
        // one.
        menuServer = null;
        // With this code in the login reply the game opens the activation window instead of the
        // menu.
        GameRun.ToMainMenu(r => r.Data["LoginRep"]["code"] = 2030);
        Assert.Contains("GUIManager/CENTER/active_number/ok_btn", GameRun.Player.Screen());
        // Cancel must lead back to the server panel within 3 s.
        Assert.Contains(GameRun.ServerPanel, GameRun.Do("click GUIManager/CENTER/active_number/cancle_btn", "wait 3"));
    }

    [Fact]
    public void S7_SettingsHideUserCentreAndBindOnADesktopAndQuitEndsTheGame()
    {
        ToMenu();
        string set = GameRun.Do("click " + Menu + "menu_set_icon", "wait 1");
        // Neither button is shown on this desktop run.
        Assert.DoesNotContain(Set + "usercenter_btn", set);
        Assert.DoesNotContain(Set + "bindaccount_btn", set);
        GameRun.Do("click " + Set + "game_off_btn");
        Assert.True(Engine.QuitRequested);
        // The game has been asked to quit, so the next fact launches again.
        menuServer = null;
    }

    [Fact]
    public void T4_PacketsSentAndReceivedAreTracedInTheLog()
    {
        ToMenu();
        // The game's log is read straight from persistentDataPath; both the S and the R line must
        // name the login request.
        string log = File.ReadAllText(Application.persistentDataPath + "/Log.txt");
        Assert.Contains("Info: S [Protocol.LoginReq]", log);
        Assert.Contains("Info: R [Protocol.LoginReq]", log);
    }

    [Fact]
    public void B2_HeadChosenOnTheCardShowsOnTheCardAndTheTopBar()
    {
        ToMenu();
        const string Card = "GUIManager/CENTER/personal_info/";
        GameRun.Do("click " + Menu + "personDetail", "wait 1");
        // The photo opens the head chooser, whose first entry shows face_3.
        Assert.Contains(Card + "head/heads1/CharAtlas  sprite face_3", GameRun.Do("click " + Card + "photo", "wait 1"));
        string shown = GameRun.Do("click " + Card + "head/heads1/CharAtlas", "click " + Card + "head/ok", "wait 1");
        Assert.Contains(Card + "headicon  sprite face_3", shown);
        Assert.Contains("top_bar/head  sprite face_3", shown);
        // Confirming the head sends a message with id 1286.
        Assert.Contains(1286, GameRun.Server.Received);
        // Closes the card so the menu is back as ToMenu expects.
        GameRun.Do("click " + Card + "close", "wait 1.2");
    }
}
