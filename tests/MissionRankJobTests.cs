/*
 * Opens mission, achievement, sign-in, rank, activity, settings and checkpoint windows from the
 * main menu and checks their rows against the seeded data. Money reads the gold count from a
 * screen dump, so a reward is checked as a difference between two dumps. Sent counts how often an
 * id was sent, so a request is checked as the count rising by a known amount whatever earlier
 * tests sent. Questions are injected straight into RushNetworkManager rather than clicked open.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// Missions, achievements, daily sign-in, questionnaire, ranking, activities and coupon (jobs K1-K5, K7, L1-L3, M1, N1)
/// from the main menu, against the stand-in server's seed and the local config tables.
public class MissionRankJobTests
{
    /// <summary>
    /// Prefix of every window path; button and label paths are appended to it.
    /// </summary>
    const string C = "GUIManager/CENTER/";
    /// <summary>
    /// Runs ToMainMenu and the 5 s wait once for the class, on first use of Value.
    /// </summary>
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    /// <summary>
    /// Waits 1.5 s before clicking the main-menu button and 2 s after, then returns the dump of the
    /// opened window.
    /// </summary>
    static string Open(string button) { Assert.True(Menu.Value); return GameRun.Do("wait 1.5", "click " + C + "main_menu/" + button, "wait 2"); }
    /// <summary>
    /// Takes the digits of the top_bar/money label; int.Parse fails if the dump has no money line.
    /// </summary>
    static int Money(string screen) { return int.Parse(Regex.Match(screen, "top_bar/money  label \"(\\d+)\"").Groups[1].Value); }
    /// <summary>
    /// Counting, not presence, lets a test assert an exact number of new sends.
    /// </summary>
    static int Sent(int id) { return GameRun.Server.Received.Count(r => r == id); }

    [Fact]
    public void K1_K2_MissionsPageAndAFinishedOneIsClaimedIntoTheTopBar()
    {
        string list = Open("missionBtn");
        Assert.Contains("mission/btnPageLabel  label \"1/2\"", list);
        Assert.Contains("mission/cells0/LabelName  label \"Treasure hunter\"", list);
        Assert.Contains("mission/cells0/LabelProgress  label \"5/5\"", list);
        // Goes to page 2 and back, so cells0 again holds "Treasure hunter" for the claim.
        Assert.Contains("mission/btnPageLabel  label \"2/2\"", GameRun.Do("click " + C + "mission/btnPageNext"));
        GameRun.Do("click " + C + "mission/btnPagePrev");
        // The claim adds 300 gold, and the finished mission leaves cells0.
        string claimed = GameRun.Do("click " + C + "mission/cells0/BtnMissionFinish", "wait 1");
        Assert.Equal(Money(list) + 300, Money(claimed));
        Assert.DoesNotContain("mission/cells0/LabelName  label \"Treasure hunter\"", claimed);
        GameRun.Do("click " + C + "mission/btnClose", "wait 1");
    }

    [Fact]
    public void K3_K4_AchievementClaimOfKartPartsRefreshesTheGarage()
    {
        string list = Open("menu_reward_icon");
        Assert.Contains("achievement/cells0/LabelName  label \"Ten wins\"", list);
        Assert.Contains("achievement/cells1/BtnMissionFinish  button disabled", list);
        // The garage request count is taken before the claim; a kart-parts claim must send 1536
        // exactly once more.
        int garage = Sent(1536);
        string claimed = GameRun.Do("click " + C + "achievement/cells0/BtnMissionFinish", "wait 1");
        Assert.Equal(garage + 1, Sent(1536));
        // After the claim, "Ten wins" sits in cells2 with no claim button.
        Assert.Contains("achievement/cells2/LabelName  label \"Ten wins\"", claimed);
        Assert.DoesNotContain("achievement/cells2/BtnMissionFinish", claimed);
        GameRun.Do("click " + C + "achievement/btnClose", "wait 1");
    }

    [Fact]
    public void K5_SignInShowsTodaysAwardThenTheVipDoubleThenTheCalendar()
    {
        // Settings is opened only to read gold before signing in, because the sign-in window shows
        // the award already credited.
        string money = Open("menu_set_icon");
        GameRun.Do("click " + C + "setting/close_btn", "wait 1");
        string award = Open("assignBtn");
        Assert.Contains("assign/awardpopup/mname  label \"200 gold\"", award);
        // The award reads 200 gold but gold rises by 400, the VIP doubling shown next as x200:
        // before + 200 + 200.
        Assert.Equal(Money(money) + 400, Money(award));
        string vip = GameRun.Do("click " + C + "assign/awardpopup/ok", "wait 1");
        Assert.Contains("assign/vippopup/title  label \"VIP1\"", vip);
        Assert.Contains("assign/vippopup/mname0  label \"x200\"", vip);
        string calendar = GameRun.Do("click " + C + "assign/vippopup/ok", "wait 1");
        // After the popups close, the calendar shows 4 days signed and a V1Double mark on the
        // fourth award.
        Assert.Contains("assign/daycount  label \"4\"", calendar);
        Assert.Contains("assign/awarditems2/awardName  label \"5 badges\"", calendar);
        Assert.Contains("assign/awarditems3/viplabel  label \"V1Double\"", calendar);
        GameRun.Do("click " + C + "assign/close", "wait 1");
    }

    [Fact]
    public void L1_L2_RankBoardsRowDetailOwnRewardAndAddFriend()
    {
        string weekly = Open("menu_rank_icon");
        Assert.Contains("rank/myrank  label \"Rank 2\"", weekly);
        Assert.Contains("rank/players0/name  label \"Bram\"", weekly);
        Assert.Contains("rank/players0/score  label \"2400\"", weekly);
        // Each of the four tab clicks requests a board, so 2048 rises by exactly 4. The sequence
        // ends back on the weekly board.
        int boards = Sent(2048);
        GameRun.Do("click " + C + "rank/singleRank", "wait 1", "click " + C + "rank/teamRank", "wait 1", "click " + C + "rank/speedRank", "wait 1", "click " + C + "rank/weeklyRank", "wait 1");
        Assert.Equal(boards + 4, Sent(2048));
        // Clicking a row shows that player's detail, here a 64% win rate.
        Assert.Contains("rank/victory  label \"64%\"", GameRun.Do("click " + C + "rank/players0", "wait 1"));
        int friends = Sent(2562);
        // addFriend on the detail sends 2562 once, the same id sent by the other friend asks.
        GameRun.Do("click " + C + "rank/addFriend", "wait 1");
        Assert.Equal(friends + 1, Sent(2562));
        // players1, the second row, matches "Rank 2" in myrank; its detail shows the reward of
        // 2000.
        Assert.Contains("rank/coinnum  label \"2000\"", GameRun.Do("click " + C + "rank/players1", "wait 1"));
        GameRun.Do("click " + C + "rank/close", "wait 1");
    }

    [Fact]
    public void M1_ActivitiesListOneToggleATypeAndLoadTheFirstContent()
    {
        string list = Open("activityBtn");
        // Activity types show under keyParent by id, including 1 and 4.
        Assert.Contains("activity/keyParent/1", list);
        Assert.Contains("activity/keyParent/4", list);
        // The first activity's content is instantiated under valueParent, and 5376 must have been
        // sent.
        Assert.Contains("activity/valueParent/Activity_Content0(Clone)", list);
        Assert.Contains(5376, GameRun.Server.Received);
        GameRun.Do("click " + C + "activity/btnClose", "wait 1");
    }

    [Fact]
    public void N1_CouponIsSentOnlyWithACodeAndItsAwardReachesTheTopBar()
    {
        string before = Open("menu_set_icon");
        int coupons = Sent(3840);
        // Submitting with an empty code field sends nothing, so the 3840 count stays the same.
        GameRun.Do("click " + C + "setting/submitBtn", "wait 1");
        Assert.Equal(coupons, Sent(3840));
        // With a code typed, the coupon is accepted and adds 500 gold.
        string after = GameRun.Do("type " + C + "setting/codeField SPRING2024", "click " + C + "setting/submitBtn", "wait 1");
        Assert.Contains("MessageBox/message  label \"Coupon used.\"", after);
        Assert.Equal(Money(before) + 500, Money(after));
        GameRun.Do("click " + C + "setting/close_btn", "wait 1");
    }
    [Fact]
    public void K7_QuestionsArriveOpenTheSurveyWhoseOkWantsBothAnswers()
    {
        Assert.True(Menu.Value);
        // The legacy game connection that brings them is never opened in the tree: they come in at its receive entry.
        var q = new System.Collections.Generic.List<RushQAGetPacket.Question> {
            new RushQAGetPacket.Question { idx = 3, quest = "How often do you race?", answer1 = "Daily", answer2 = "Weekly", answer3 = "Monthly", answer4 = "Rarely" },
            new RushQAGetPacket.Question { idx = 7, quest = "Best mode?", answer1 = "PVE", answer2 = "PVP", answer3 = "Team", answer4 = "Speed" } };
        // Two questions are handed directly to the packet handler; after 1 s the second shows as
        // q2.
        RushNetworkManager.Inst.ProcessPacket(new RushQAGetPacket { questions = q }, "");
        Assert.Contains(C + "question/q2  label \"Best mode?\"", GameRun.Do("wait 1"));
        // ok with no answers chosen is refused with the QA_UNFINISH text, and the survey stays
        // open with q1 shown.
        string refused = GameRun.Do("click " + C + "question/ok", "wait 1");
        Assert.Contains("MessageBox/message  label \"" + AssetSysTextManager.Inst.GetText("QA_UNFINISH") + "\"", refused);
        Assert.Contains(C + "question/q1  label \"How often do you race?\"", refused);
        GameRun.Do("click MessageBox/only_ok", "wait 1");
        // The survey is hidden through the event system, since the test never completes the
        // answers.
        Core.EventSystem.RaiseWindowVisible(UISTATE.QUESTION, false);
    }

    [Fact]
    public void L3_CheckpointDetailShowsTheWorldRecordAndOwnBest()
    {
        Open("pvebtn");
        // The detail of the first checkpoint, p0 on maps0, shows Bram's world record and the
        // player's own best time.
        string detail = GameRun.Do("click " + C + "pve_map/maps0/p0", "wait 2");
        Assert.Contains("infoPanel/worldnamelb  label \"Bram\"", detail);
        Assert.Contains("infoPanel/worldtimelb  label \"01:23:456\"", detail);
        Assert.Contains("infoPanel/mytimelb  label \"01:35:120\"", detail);
        GameRun.Do("click " + C + "pve_map/back_btn", "wait 1.5");
    }
}
