using System;
using System.Linq;
using Xunit;

/// Money shop, oil/gold bought with diamonds, gems for real money (unpaid), VIP page, month card
/// and the treasure draw (jobs F1, F4, F5, F6, G1, G2) from the main menu against the seed.
public class ShopLottoJobTests
{
    const string C = "GUIManager/CENTER/", Shop = C + "popup_money_shop_new/";
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    static string Open(string button) { Assert.True(Menu.Value); return GameRun.Do("wait 1.5", "click " + C + "main_menu/" + button, "wait 2"); }
    static string Text(string key) { return AssetSysTextManager.Inst.GetText(key); }

    [Fact]
    public void F1_MoneyShopOpensOnTheTabAsked()
    {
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
        Assert.Contains("Buy 20 oil", GameRun.Do("click " + Shop + "oilItems0/buyButton", "wait 1"));
        string bought = GameRun.Do("click MessageBox/bt_ok", "wait 2");
        Assert.Contains("top_bar/oil  label \"62/", bought);
        Assert.Contains("top_bar/diamond  label \"310\"", bought);
        Assert.Contains(3330, GameRun.Server.Received);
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
        Assert.Matches("treasure/colorLeftTime  label \"00:59:[0-9]{2}", box);
        Assert.Contains("treasure/goldfreeTimes  label \"1/5\"", box);
        string drawn = GameRun.Do("click " + C + "treasure/goldBuyOne", "wait 4");
        Assert.Contains("treasure/openTreasure/items1/num  label \"x2\"", drawn);
        Assert.Contains(5122, GameRun.Server.Received);
    }
}
