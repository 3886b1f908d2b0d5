/*
 * Drives the main menu's mail, friend, chat and race-room windows through GameRun.Do. Each call
 * runs click, type and wait commands and returns a text dump of the screen, one line per element
 * such as "path  label \"text\"". Tests assert on that dump and on GameRun.Server.Received, the
 * ids of the messages the client sent. Server pushes (ChatFrom, InviteFrom) simulate other
 * players. Every test starts from the shared main menu and closes its window at the end, so the
 * screen state carries from one test to the next.
 */
using System;
using System.Linq;
using Xunit;

/// Mail, friends and chat (jobs H2-H6, I2-I8, J1) from the main menu, against the stand-in
/// server's seed (mails of both kinds with attachments, friends and a pending request).
public class MailFriendChatJobTests
{
    /// <summary>
    /// Window path prefixes ending in '/', so a row or button path is built by appending its name,
    /// for example Mail + "systab".
    /// </summary>
    const string Mail = "GUIManager/CENTER/mail/", Friend = "GUIManager/CENTER/friend/";
    /// <summary>
    /// Static and lazy, so ToMainMenu and its 5 s wait run once for the whole class, triggered by
    /// whichever test first reads Value.
    /// </summary>
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    /// <summary>
    /// With no commands it only returns the current screen dump, which the tests use to read lists
    /// and poll.
    /// </summary>
    static string Do(params string[] c) { return GameRun.Do(c); }
    /// <summary>
    /// Clicks MessageBox/only_ok and then the window's close button, so the argument must be a
    /// prefix ending in '/', such as Mail or Friend.
    /// </summary>
    static void Close(string window) { Do("click MessageBox/only_ok", "click " + window + "close", "wait 1"); }
    static void OpenMail()
    {
        Assert.True(Menu.Value);
        // the menu's buttons stay locked for 5 s after it shows again, until a tutorial step is done
        Do("wait 4.5", "click GUIManager/CENTER/main_menu/mailbtn", "wait 2");
        // Polls at most 10 times, 0.5 s apart (5 s more at most), until the second mail row's
        // label appears, meaning the list has loaded.
        for (int i = 0; i < 10 && !Do().Contains(Mail + "mails1/labelinfo"); i++) Do("wait 0.5");
    }
    /// <summary>
    /// Unlike OpenMail it does not poll, so callers that read the list rely on the 2 s wait.
    /// </summary>
    static void OpenFriends() { Assert.True(Menu.Value); Do("wait 4.5", "click GUIManager/CENTER/main_menu/menu_friend_icon", "wait 2"); }

    [Fact]
    public void H2_H3_MailboxTabsPagesAndReadingMarksRead()
    {
        OpenMail();
        // The mailbox opens on the friends' tab, where mails0 is the unread "Race me" mail.
        string friends = Do();
        Assert.Contains("mail/mails0/labelinfo  label \"Race me\"", friends);
        Assert.Contains("mail/mails0/isNew", friends);
        // The system tab spans two pages; downbtn must move to page 2 and upbtn back to page 1
        // before mails2 is opened.
        string sys = Do("click " + Mail + "systab");
        Assert.Contains("mail/page  label \"1/2\"", sys);
        Assert.Contains("mail/page  label \"2/2\"", Do("click " + Mail + "downbtn"));
        string read = Do("click " + Mail + "upbtn", "click " + Mail + "mails2", "wait 1");
        Assert.Contains("mail/context  label \"Race this weekend for double gold.\"", read);
        Assert.DoesNotContain("mail/mails2/isNew", read);
        // Opening a mail to read it must have sent 2826, besides dropping its isNew mark.
        Assert.Contains(2826, GameRun.Server.Received);
        Close(Mail);
    }

    [Fact]
    public void H4_TakingAttachmentsFillsTheTopBar()
    {
        OpenMail();
        // Taking one system mail's attachment raises the diamond count to 330.
        string one = Do("click " + Mail + "systab", "click " + Mail + "mails0", "wait 1", "click " + Mail + "accept", "wait 1");
        Assert.Contains("top_bar/diamond  label \"330\"", one);
        // Accept all takes the open tab's mails, whatever the row selected last (here a friend's).
        string all = Do("click " + Mail + "powtab", "click " + Mail + "mails1", "wait 1", "click " + Mail + "systab", "click " + Mail + "allaccept", "wait 1");
        // The accept-all step raises gold to 13300 and diamonds from 330 to 350.
        Assert.Contains("top_bar/money  label \"13300\"", all);
        Assert.Contains("top_bar/diamond  label \"350\"", all);
        Close(Mail);
    }

    [Fact]
    public void H5_DeleteIsRefusedWhilePowerIsAttachedThenDeletes()
    {
        OpenMail();
        // mails1 on the opening tab still carries power, so delete only shows the refusal box.
        Assert.Contains("MessageBox/message  label \"Take the attachment first.\"", Do("click " + Mail + "mails1", "wait 1", "click " + Mail + "delete"));
        // After the box is dismissed, the system tab gets 1.5 s to load before its fourth row,
        // "Maintenance", is deleted. That row must vanish, and 2820 must have been sent.
        string sys = Do("click MessageBox/only_ok", "click " + Mail + "systab", "wait 1.5", "click " + Mail + "mails3", "wait 1", "click " + Mail + "delete", "wait 1");
        Assert.DoesNotContain("labelinfo  label \"Maintenance\"", sys);
        Assert.Contains(2820, GameRun.Server.Received);
        Close(Mail);
    }

    [Fact]
    public void H6_AcceptingAChallengeMailOpensTheDuelRoom()
    {
        OpenMail();
        // mails0 on the friends' tab is the challenge mail; accepting it opens pve_friend with the
        // sender Cleo as opponent.
        string duel = Do("click " + Mail + "mails0", "wait 1", "click " + Mail + "accept", "wait 3");
        Assert.Contains("pve_friend/friend/player_info/playername  label \"Cleo\"", duel);
        Do("click GUIManager/CENTER/pve_friend/close_btn", "wait 1");
    }

    [Fact]
    public void I2_I5_FriendListWithRequestRefuseAndAccept()
    {
        OpenFriends();
        string list = Do();
        // The list opens with Finn's pending request first, marked by the AddFriend_1 sprite, on
        // page 1 of 2.
        Assert.Contains("friend/friends0/name  label \"Finn\"", list);
        Assert.Contains("friend/friends0/itemicon  sprite AddFriend_1", list);
        Assert.Contains("friend/page  label \"1/2\"", list);
        // Replace removes the detail panel's own name line, which can still read Finn after the
        // row is picked, so only list rows are checked for Finn.
        Assert.DoesNotContain("\"Finn\"", Do("click " + Friend + "friends0", "click " + Friend + "refuseFriend", "wait 1").Replace("friend/name  label \"Finn\"", ""));
        Close(Friend);
        // Reopening reloads the list; friends0 is accepted this time, after which no row may show
        // the request sprite.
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
        // findFriend with an empty input shows this box instead of searching.
        Assert.Contains("MessageBox/message  label \"Enter a name.\"", Do("click " + Friend + "findFriend"));
        // Takes Bram's list row and cuts its path before "/name";
        // "GUIManager/CENTER/friend/friends2/name  label \"Bram\"" gives
        // "GUIManager/CENTER/friend/friends2".
        string row = Do("wait 1.5").Split('\n').First(l => l.Contains("/name  label \"Bram\"") && l.Contains("friends"));
        string bram = row.Substring(0, row.IndexOf("/name"));
        // Sending power hides that row's sendHartBtn, and 2592 must have been sent.
        Assert.DoesNotContain(bram + "/sendHartBtn", Do("click " + bram + "/sendHartBtn", "wait 1"));
        Assert.Contains(2592, GameRun.Server.Received);
        // Clicking the row selects Bram, so deleteFriend asks for confirmation about him.
        Assert.Contains("MessageBox/message  label \"Remove this friend?\"", Do("click " + bram, "click " + Friend + "deleteFriend"));
        // bty_ok confirms; the detail panel's name line is dropped as in the refusal test.
        Assert.DoesNotContain("/name  label \"Bram\"", Do("click MessageBox/bty_ok", "wait 1").Replace("friend/name  label \"Bram\"", ""));
        Close(Friend);
    }

    [Fact]
    public void I8_ChallengeAFriendOpensTheDuelRoom()
    {
        OpenFriends();
        // Picks the first row whose icon_pk sprite is not a grey one; that row's giftBtn starts
        // the challenge.
        string row = Do().Split('\n').First(l => l.Contains("/itemicon  sprite icon_pk") && !l.Contains("grey"));
        string duel = Do("click " + row.Substring(0, row.IndexOf("/itemicon")) + "/giftBtn", "wait 2");
        Assert.Contains("pve_friend/friend/player_info/playername", duel);
        Do("click GUIManager/CENTER/pve_friend/close_btn", "wait 1");
    }

    [Fact]
    public void J1_WorldChatIsSentAndTheRelayedMessageShows()
    {
        Assert.True(Menu.Value);
        // The message is sent to world chat and must come back as a wordChat line under the
        // player's own name, Ayla.
        string chat = Do("wait 1.5", "click GUIManager/CENTER/main_menu/talkBtn", "wait 1", "type GUIManager/CENTER/chat_dialog/wordInput Hello!", "click GUIManager/CENTER/chat_dialog/sendBtn", "wait 1");
        // Regex, because the chat line's index under wordChat is not fixed.
        Assert.Matches("chat_dialog/wordChat/\\d+/message  label \"Hello!\"", chat);
        Assert.Matches("chat_dialog/wordChat/\\d+/name  label \"Ayla\"", chat);
        // Another player's line leaves the text being typed in place.
        Do("type GUIManager/CENTER/chat_dialog/wordInput GG");
        // Pushes a world chat line from Gus into the client while "GG" is still being typed.
        GameRun.Server.ChatFrom("Gus", "Race?");
        Assert.Contains("chat_dialog/wordInput  input \"GG\"", Do("wait 1"));
        Do("click GUIManager/CENTER/chat_dialog/closeBtn", "wait 1");
    }

    [Fact]
    public void I3_I4_SearchByNameAskRecommendedAndAlreadyFriendsRefused()
    {
        OpenFriends();
        const string Search = Friend + "searchfriendpanel/";
        // The first findFriend click, on an empty input, only raises the box dismissed here; the
        // typed search then lists Gus first.
        string found = Do("click " + Friend + "findFriend", "click MessageBox/only_ok", "type " + Friend + "findFriendInput Gus", "click " + Friend + "findFriend", "wait 2");
        Assert.Contains(Search + "friends0/name  label \"Gus\"", found);
        // Adding Gus clears him from the search results. The three ids checked next must all have
        // been sent by then.
        Assert.DoesNotContain(Search + "friends0/name", Do("click " + Search + "friends0", "click " + Friend + "addFriend", "wait 1"));
        foreach (int id in new[] { 2580, 2562, 2582 }) Assert.Contains(id, GameRun.Server.Received);
        // A second search, through the panel's own input and button, selects Bram; adding him ends
        // in the failure box.
        string bram = Do("click MessageBox/only_ok", "type " + Search + "input Bram", "click " + Search + "searchbtn", "wait 1", "click " + Search + "friends0", "click " + Friend + "addFriend", "wait 1");
        Assert.Contains("MessageBox/message  label \"The friend request failed.\"", bram);
        // findfourFriend lists recommended players with Hana first and leaves the main search
        // input empty.
        string recommended = Do("click MessageBox/only_ok", "click " + Search + "close", "wait 1", "click " + Friend + "findfourFriend", "wait 1");
        Assert.Contains(Search + "friends0/name  label \"Hana\"", recommended);
        Assert.Contains(Friend + "findFriendInput  input \"\"", recommended);
        Do("click " + Search + "close");
        Close(Friend);
    }

    [Fact]
    public void I11_J1_J2_PrivateChatFromTheListQuickPhraseAndAskFromAChatLine()
    {
        const string C = "GUIManager/CENTER/chat_dialog/";
        OpenFriends();
        string row = Do().Split('\n').First(l => l.Contains("/name  label \"Dara\"") && l.Contains("friends"));
        // Selecting Dara's row and then talkFriend opens chat_dialog with Dara as the private
        // target.
        Assert.Contains(C + "targetName  label \"Dara\"", Do("click " + row.Substring(0, row.IndexOf("/name")), "wait 1", "click " + Friend + "talkFriend", "wait 1"));
        // Stores "GoGo!" in quick phrase slot 0, picks that slot and sends it with sendBtn2, the
        // private send, so the line shows under "To Dara:".
        string sent = Do("click " + C + "showQuickMessagePanelBtn", "type " + C + "quickMessageInput0 GoGo!", "click " + C + "quickMessagePanelOkBtn", "click " + C + "quickMessageBtn0", "click " + C + "sendBtn2", "wait 1");
        Assert.Contains(C + "quickMessageBtn0/Label  label \"GoGo!\"", sent);
        Assert.Matches(C + "privateChat/\\d+/message  label \"GoGo!\"", sent);
        Assert.Matches(C + "privateChat/\\d+/name  label \"To Dara:\"", sent);
        var s = GameRun.Server;
        s.ChatFrom("Gus", "Race?");
        // Finds Gus's relayed line in world chat; its path prefix is clicked to select him.
        string line = Do("wait 1").Split('\n').First(l => l.Contains("/name  label \"Gus\"") && l.Contains("wordChat/"));
        // The ask (2562), and the friend counts asked again (2568) once the server has sent it on.
        int[] asks = { s.Received.Count(m => m == 2562), s.Received.Count(m => m == 2568) };
        // addFriendBtn on a selected chat line asks through a box addressed to Gus.
        Assert.Contains("MessageBox/message  label \"To Gus:\"", Do("click " + line.Substring(0, line.IndexOf("/name")), "click " + C + "addFriendBtn"));
        // bt_ok confirms the ask, only_ok dismisses the result box, and closeBtn shuts the chat.
        Do("click MessageBox/bt_ok", "wait 1", "click MessageBox/only_ok", "click " + C + "closeBtn", "wait 1");
        // Counts are compared before and after, not just checked for presence, because earlier
        // tests send the same ids; each must rise by exactly one.
        Assert.Equal(new[] { asks[0] + 1, asks[1] + 1 }, new[] { s.Received.Count(m => m == 2562), s.Received.Count(m => m == 2568) });
        Close(Friend);
    }

    [Fact]
    public void I9_I10_J3_RoomQuickChatInviteAndAnsweringAnInvite()
    {
        const string Room = "GUIManager/CENTER/pvp_start/";
        OpenFriends();
        string row = Do().Split('\n').First(l => l.Contains("/name  label \"Dara\"") && l.Contains("friends"));
        // Inviting from the friend list is refused by rank, while the race room's invite below
        // succeeds.
        Assert.Contains("MessageBox/message  label \"Drivers ranked B or above can invite.\"", Do("click " + row.Substring(0, row.IndexOf("/name")), "wait 1", "click " + Friend + "inviteFriend"));
        Close(Friend);
        // pvpbtn opens pvp_match, whose friendBtn opens the race room pvp_start.
        Do("wait 1.5", "click GUIManager/CENTER/main_menu/pvpbtn", "wait 1", "click GUIManager/CENTER/pvp_match/friendBtn", "wait 2");
        // Quick phrase 1 shows as the chat bubble of the player's own slot, player_list0.
        Assert.Contains(Room + "player_list0/chatMessage  label \"Good race!\"", Do("click " + Room + "chatBtn", "click " + Room + "chatDialog/quickMessageBtn1", "wait 0.5"));
        // Clicking the second slot opens the invite list, with Finn first.
        Assert.Contains(Room + "inviteFriend/friends0/name  label \"Finn\"", Do("click " + Room + "player_list1", "wait 1"));
        Assert.Contains("MessageBox/message  label \"Invitation sent.\"", Do("click " + Room + "inviteFriend/friends0", "click " + Room + "inviteFriend/invite", "wait 1"));
        var s = GameRun.Server;
        // Pushes an invitation from Bram; accepting it must leave the room showing Ready within 3
        // s.
        s.InviteFrom("Bram");
        Assert.Contains("MessageBox/message  label \"Bram invites you to race. Join?\"", Do("wait 1"));
        Assert.Contains(Room + "startLabel  label \"Ready\"", Do("click MessageBox/bt_ok", "wait 3"));
        Do("click " + Room + "close_btn", "wait 2");
        // All three room ids must have been sent by the time the room is closed.
        foreach (int id in new[] { 275, 278, 284 }) Assert.Contains(id, s.Received);
    }
}
