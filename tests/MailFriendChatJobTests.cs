using System;
using System.Linq;
using Xunit;

/// Mail, friends and chat (jobs H2-H6, I2-I8, J1) from the main menu, against the stand-in
/// server's seed (mails of both kinds with attachments, friends and a pending request).
public class MailFriendChatJobTests
{
    const string Mail = "GUIManager/CENTER/mail/", Friend = "GUIManager/CENTER/friend/";
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    static string Do(params string[] c) { return GameRun.Do(c); }
    static void Close(string window) { Do("click MessageBox/only_ok", "click " + window + "close", "wait 1"); }
    static void OpenMail() { Assert.True(Menu.Value); Do("wait 1.5", "click GUIManager/CENTER/main_menu/mailbtn", "wait 2"); }
    static void OpenFriends() { Assert.True(Menu.Value); Do("wait 1.5", "click GUIManager/CENTER/main_menu/menu_friend_icon", "wait 2"); }

    [Fact]
    public void H2_H3_MailboxTabsPagesAndReadingMarksRead()
    {
        OpenMail();
        string friends = Do();
        Assert.Contains("mail/mails0/labelinfo  label \"Race me\"", friends);
        Assert.Contains("mail/mails0/isNew", friends);
        string sys = Do("click " + Mail + "systab");
        Assert.Contains("mail/page  label \"1/2\"", sys);
        Assert.Contains("mail/page  label \"2/2\"", Do("click " + Mail + "downbtn"));
        string read = Do("click " + Mail + "upbtn", "click " + Mail + "mails2", "wait 1");
        Assert.Contains("mail/context  label \"Race this weekend for double gold.\"", read);
        Assert.DoesNotContain("mail/mails2/isNew", read);
        Assert.Contains(2826, GameRun.Server.Received);
        Close(Mail);
    }

    [Fact]
    public void H4_TakingAttachmentsFillsTheTopBar()
    {
        OpenMail();
        string one = Do("click " + Mail + "systab", "click " + Mail + "mails0", "wait 1", "click " + Mail + "accept", "wait 1");
        Assert.Contains("top_bar/diamond  label \"330\"", one);
        string all = Do("click " + Mail + "allaccept", "wait 1");
        Assert.Contains("top_bar/money  label \"13300\"", all);
        Assert.Contains("top_bar/diamond  label \"350\"", all);
        Close(Mail);
    }

    [Fact]
    public void H5_DeleteIsRefusedWhilePowerIsAttachedThenDeletes()
    {
        OpenMail();
        Assert.Contains("MessageBox/message  label \"Take the attachment first.\"", Do("click " + Mail + "mails1", "wait 1", "click " + Mail + "delete"));
        string sys = Do("click MessageBox/only_ok", "click " + Mail + "systab", "click " + Mail + "mails3", "wait 1", "click " + Mail + "delete", "wait 1");
        Assert.DoesNotContain("labelinfo  label \"Maintenance\"", sys);
        Assert.Contains(2820, GameRun.Server.Received);
        Close(Mail);
    }

    [Fact]
    public void H6_AcceptingAChallengeMailOpensTheDuelRoom()
    {
        OpenMail();
        string duel = Do("click " + Mail + "mails0", "wait 1", "click " + Mail + "accept", "wait 3");
        Assert.Contains("pve_friend/friend/player_info/playername  label \"Cleo\"", duel);
        Do("click GUIManager/CENTER/pve_friend/close_btn", "wait 1");
    }

    [Fact]
    public void I2_I5_FriendListWithRequestRefuseAndAccept()
    {
        OpenFriends();
        string list = Do();
        Assert.Contains("friend/friends0/name  label \"Finn\"", list);
        Assert.Contains("friend/friends0/itemicon  sprite AddFriend_1", list);
        Assert.Contains("friend/page  label \"1/2\"", list);
        Assert.DoesNotContain("\"Finn\"", Do("click " + Friend + "friends0", "click " + Friend + "refuseFriend", "wait 1").Replace("friend/name  label \"Finn\"", ""));
        Close(Friend);
        OpenFriends();
        string accepted = Do("click " + Friend + "friends0", "click " + Friend + "applyFriend", "wait 1");
        Assert.DoesNotContain("AddFriend_1", accepted);
        Assert.Contains(2566, GameRun.Server.Received);
        Assert.Contains(2560, GameRun.Server.Received);
        Close(Friend);
    }

    [Fact]
    public void I3_I6_I7_EmptySearchRefusedDeleteConfirmedPowerSent()
    {
        OpenFriends();
        Assert.Contains("MessageBox/message  label \"Enter a name.\"", Do("click " + Friend + "findFriend"));
        string row = Do("wait 1.5").Split('\n').First(l => l.Contains("/name  label \"Bram\"") && l.Contains("friends"));
        string bram = row.Substring(0, row.IndexOf("/name"));
        Assert.DoesNotContain(bram + "/sendHartBtn", Do("click " + bram + "/sendHartBtn", "wait 1"));
        Assert.Contains(2592, GameRun.Server.Received);
        Assert.Contains("MessageBox/message  label \"Remove this friend?\"", Do("click " + bram, "click " + Friend + "deleteFriend"));
        Assert.DoesNotContain("/name  label \"Bram\"", Do("click MessageBox/bty_ok", "wait 1").Replace("friend/name  label \"Bram\"", ""));
        Close(Friend);
    }

    [Fact]
    public void I8_ChallengeAFriendOpensTheDuelRoom()
    {
        OpenFriends();
        string row = Do().Split('\n').First(l => l.Contains("/itemicon  sprite icon_pk") && !l.Contains("grey"));
        string duel = Do("click " + row.Substring(0, row.IndexOf("/itemicon")) + "/giftBtn", "wait 2");
        Assert.Contains("pve_friend/friend/player_info/playername", duel);
        Do("click GUIManager/CENTER/pve_friend/close_btn", "wait 1");
    }

    [Fact]
    public void J1_WorldChatIsSentAndTheRelayedMessageShows()
    {
        Assert.True(Menu.Value);
        string chat = Do("wait 1.5", "click GUIManager/CENTER/main_menu/talkBtn", "wait 1", "type GUIManager/CENTER/chat_dialog/wordInput Hello!", "click GUIManager/CENTER/chat_dialog/sendBtn", "wait 1");
        Assert.Contains("chat_dialog/wordChat/10000000/message  label \"Hello!\"", chat);
        Assert.Contains("chat_dialog/wordChat/10000000/name  label \"Ayla\"", chat);
        Do("click GUIManager/CENTER/chat_dialog/closeBtn", "wait 1");
    }
}
