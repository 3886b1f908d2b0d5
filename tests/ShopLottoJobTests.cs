/*
 * Opens the money shop, VIP pages, month card, item mall, treasure draws and checkpoint boosters
 * from the main menu and checks prices, balances and sent ids. Text resolves system text keys, so
 * these asserts follow the loaded text table. Some tests write KartOptions.Instance.Lucci or
 * CurrnetOil directly to force the short-money or full-oil refusal. Lucci is then set back to
 * 12800, the figure the later money asserts count from.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// Money shop, oil/gold bought with diamonds, gems for real money (unpaid), VIP page, month card,
/// item mall, boosters and the treasure draws (jobs F1-F7, G1, G2) from the main menu against the seed.
public class ShopLottoJobTests
{
    /// <summary>
    /// Window path prefixes ending in '/', for the money shop, the item mall and the treasure
    /// window.
    /// </summary>
    const string C = "GUIManager/CENTER/", Shop = C + "popup_money_shop_new/", Mall = C + "shop/", Box = C + "treasure/";
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    /// <summary>
    /// Waits 3 s after the click, longer than the other test classes, before returning the dump.
    /// </summary>
    static string Open(string button) { Assert.True(Menu.Value); return GameRun.Do("wait 1.5", "click " + C + "main_menu/" + button, "wait 3"); }
    /// <summary>
    /// Looks up a system text by key, so the expected label matches whatever text table is loaded.
    /// </summary>
    static string Text(string key) { return AssetSysTextManager.Inst.GetText(key); }

    [Fact]
    public void F1_MoneyShopOpensOnTheTabAsked()
    {
        // Each top-bar button opens the money shop on its own tab; the gem tab also lists the oil
        // items.
        Assert.Contains("popup_money_shop_new/title  label \"" + Text("SHOP_TYPE_GOLD") + "\"", Open("goldBtn"));
        string gems = Open("gemBtn");
        Assert.Contains("popup_money_shop_new/title  label \"" + Text("SHOP_TYPE_GEM") + "\"", gems);
        Assert.Contains("popup_money_shop_new/oilItems0/title  label \"20 oil\"", gems);
        Assert.Contains(3328, GameRun.Server.Received);
    }

    [Fact]
    public void F4_OilBoughtWithDiamondsThenRefusedWhenFull()
    {
        Open("oilBtn");
        // The buy button first raises a confirmation; bt_ok confirms it, oil becomes 62 and
        // diamonds 310.
        Assert.Contains("Buy 20 oil", GameRun.Do("click " + Shop + "oilItems0/buyButton", "wait 1"));
        string bought = GameRun.Do("click MessageBox/bt_ok", "wait 2");
        Assert.Contains("top_bar/oil  label \"62/", bought);
        Assert.Contains("top_bar/diamond  label \"310\"", bought);
        Assert.Contains(3330, GameRun.Server.Received);
        // Oil set above capacity makes the same buy refused with BUY_OIL_FULL.
        KartOptions.Instance.CurrnetOil = 999;
        Assert.Contains("MessageBox/message  label \"" + Text("BUY_OIL_FULL") + "\"", GameRun.Do("click " + Shop + "oilItems0/buyButton", "wait 1"));
        GameRun.Do("click MessageBox/bt_ok", "wait 1");
    }

    [Fact]
    public void F5_GemsForRealMoneyStayUnpaid()
    {
        string before = Open("gemBtn");
        GameRun.Do("click " + Shop + "gemItems0/buyButton", "wait 1");
        string after = GameRun.Do("click MessageBox/bt_ok", "wait 2");
        Assert.DoesNotContain(Text("SUCCESS_RMB"), after);
        // Copies the diamond line from before the purchase; finding it unchanged afterward shows
        // no gems were credited.
        string diamonds = before.Split('\n').First(l => l.StartsWith("top_bar/diamond"));
        Assert.Contains(diamonds, after);
    }

    [Fact]
    public void F6_VipLevelsPageAndMonthCard()
    {
        Assert.Contains("vipdetail/pageNum  label \"1/", Open("vipBtn"));
        Assert.Contains("vipdetail/pageNum  label \"2/", GameRun.Do("click " + C + "vipdetail/downbtn", "wait 1"));
        GameRun.Do("click " + C + "vipdetail/close", "wait 1");
        string card = Open("monthBtn");
        Assert.Contains("month_card/labelMonthPrice  label \"30\"", card);
        Assert.Contains("month_card/labelMonth  label \"" + Text("NOT_BUY") + "\"", card);
        GameRun.Do("click " + C + "month_card/CloseButton", "wait 1");
    }

    [Fact]
    public void G1_G2_TreasureShowsItsCountdownsAndADrawRevealsTheSeedPrize()
    {
        string box = Open("treasureBtn");
        // Regex, because the seconds keep counting down; the color box countdown must still be
        // under an hour.
        Assert.Matches("treasure/colorLeftTime  label \"00:59:[0-9]{2}", box);
        Assert.Contains("treasure/goldfreeTimes  label \"1/5\"", box);
        // The 4 s wait lets the draw finish before the revealed prize is read.
        string drawn = GameRun.Do("click " + C + "treasure/goldBuyOne", "wait 4");
        Assert.Contains("treasure/openTreasure/items1/num  label \"x2\"", drawn);
        Assert.Contains(5122, GameRun.Server.Received);
    }

    [Fact]
    public void F2_F3_MallRefusesShortVipAndMoneyThenABuyIsHiddenByItsLimitAndReachesTheBag()
    {
        string mall = Open("shopBtn");
        Assert.Contains(Mall + "kartShopVip/vipItems0/name  label \"VIP chest\"", mall);
        Assert.Contains(Mall + "kartShopTicket/ticket  label \"2\"", mall);
        Assert.Contains(Mall + "kartShopCommon/ornamentItems6/name  label \"Gold crate\"", mall);
        Assert.Contains(Mall + "kartShopCommon/leftArrow", GameRun.Do("click " + Mall + "kartShopCommon/rightArrow", "wait 1"));
        // buyBtn raises shopBuyComfirm, whose ok sends the buy; the VIP chest needs VIP level 2.
        string vip = GameRun.Do("click " + Mall + "kartShopVip/vipItems0/buyBtn", "click " + Mall + "shopBuyComfirm/ok", "wait 1");
        Assert.Contains("MessageBox/message  label \"" + string.Format(Text("NOT_ENOUGH_VIP_LEVEL"), 2) + "\"", vip);
        GameRun.Do("click MessageBox/bty_cancel", "wait 1");
        // Gold set to 100 makes the buy fail. bty_ok on that box leads to the money shop's gold
        // tab.
        KartOptions.Instance.Lucci = 100;
        GameRun.Do("click " + Mall + "kartShopCommon/ornamentItems0/buyBtn", "click " + Mall + "shopBuyComfirm/ok", "wait 1");
        Assert.Contains("popup_money_shop_new/title  label \"" + Text("SHOP_TYPE_GOLD") + "\"", GameRun.Do("click MessageBox/bty_ok", "wait 2"));
        KartOptions.Instance.Lucci = 12800;
        // With gold back at 12800, the buy goes through: 12800 - 500 = 12300 shown next. Afterward
        // the first slot shows Shield pack and 3586 must have been sent.
        string bought = GameRun.Do("click " + Mall + "kartShopCommon/ornamentItems0/buyBtn", "click " + Mall + "shopBuyComfirm/ok", "wait 2");
        Assert.Contains(Mall + "kartShopCommon/ornamentItems0/name  label \"Shield pack\"", bought);
        Assert.Contains("top_bar/money  label \"12300\"", bought);
        Assert.Contains(3586, GameRun.Server.Received);
        // After the mall is closed, the bag's second page must hold the item with a count of 8.
        string bag = GameRun.Do("click " + Mall + "close", "wait 1", "click " + C + "main_menu/beibaoBtn", "wait 1", "click " + C + "bag/rightBtn");
        Assert.Contains(C + "bag/item/count  label \"8\"", bag);
        GameRun.Do("click " + C + "bag/close", "wait 2");
    }

    [Fact]
    public void G2_TenDrawEncoreCloseThirdBoxAndShortCoinsLeadToTheGoldTab()
    {
        Open("treasureBtn");
        // The ten-draw lists its prizes as items0 to items9; the last is checked.
        Assert.Contains(Box + "openTreasure/items9/icon  sprite item_exp_3", GameRun.Do("click " + Box + "colorBuyTen", "wait 6"));
        int draws = GameRun.Server.Received.Count(id => id == 5122);
        // encore repeats the draw, so 5122 must rise by exactly one.
        GameRun.Do("click " + Box + "openTreasure/encore", "wait 6");
        Assert.Equal(draws + 1, GameRun.Server.Received.Count(id => id == 5122));
        // ok closes the reveal, so its button leaves the dump.
        Assert.DoesNotContain("openTreasure/ok", GameRun.Do("click " + Box + "openTreasure/ok", "wait 1"));
        // The third box's single draw reveals a kart in itemcenter with the AWARD_INFO_EVER text
        // as its count.
        string kart = GameRun.Do("click " + Box + "thirdBuyOne", "wait 2");
        Assert.Contains(Box + "openTreasure/itemcenter/icon  sprite kart_breeze", kart);
        Assert.Contains(Box + "openTreasure/itemcenter/num  label \"" + Text("AWARD_INFO_EVER") + "\"", kart);
        // Gold set to 100 makes the ten-draw refused with NOT_ENOUGH_MONEY_LOTTO. bty_ok on that
        // box leads to the gold tab.
        KartOptions.Instance.Lucci = 100;
        string shortCoins = GameRun.Do("click " + Box + "openTreasure/ok", "wait 1", "click " + Box + "colorBuyTen", "wait 1");
        Assert.Contains("MessageBox/message  label \"" + Text("NOT_ENOUGH_MONEY_LOTTO") + "\"", shortCoins);
        Assert.Contains("popup_money_shop_new/title  label \"" + Text("SHOP_TYPE_GOLD") + "\"", GameRun.Do("click MessageBox/bty_ok", "wait 2"));
        KartOptions.Instance.Lucci = 12800;
    }

    [Fact]
    public void F7_BoosterBoughtOnTheCheckpointDetail()
    {
        const string Item = C + "pve_map/maps0/infoPanel/m_MatchItemGrid/item1";
        string detail = Open("pvebtn") + GameRun.Do("click " + C + "pve_map/maps0/p0", "wait 2");
        // Reads the booster count between the first pair of quotes; for "…/m_count  label \"3\""
        // it gives 3.
        int count = int.Parse(detail.Split('\n').First(l => l.StartsWith(Item + "/m_count")).Split('"')[1]);
        Assert.Contains("Spend 300 on Boost start?", GameRun.Do("click " + Item, "wait 1"));
        string bought = GameRun.Do("click " + C + "pve_map/maps0/infoPanel/messageOkBtn", "wait 2");
        Assert.Contains(Item + "/m_count  label \"" + (count + 1) + "\"", bought);
        // Gold of 12500 is 12800 less the 300 booster price, while the booster count rises by one.
        Assert.Contains("top_bar/money  label \"12500\"", bought);
        GameRun.Do("click " + C + "pve_map/back_btn", "wait 2");
    }
}
