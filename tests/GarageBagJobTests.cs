/*
 * Drives the garage and bag screens through GameRun.Do clicks and presses, then checks the
 * returned snapshot text for labels, sprites and buttons and checks the ids the server received.
 * Menu is a Lazy, so reaching the main menu happens once for every fact in the class, and all of
 * them share one client and one server record. Tests that change the record go through Edit, which
 * holds the record's lock, and Reset puts back the seeded player and removes any UpgradeStarRep
 * override. OpenDetail and CloseGarage both call Reset, so kart levels or forced replies from one
 * test do not reach the next. Each test closes the windows it opened so the next one starts from
 * the main menu.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

/// Garage and bag (jobs D1-D7, E1-E6): from the main menu, through the Player, against the stand-in servers.
/// A test that edits the server's record (what the server decided) gives the seeded record back.
public class GarageBagJobTests
{
    /// <summary>
    /// Path prefixes of the garage and bag windows in the snapshot text.
    /// </summary>
    const string Garage = "GUIManager/CENTER/cart_port/", Bag = "GUIManager/CENTER/bag/";
    /// <summary>
    /// Goes to the main menu and waits 5 s, once for all facts; it returns true only so each fact
    /// has something to assert on the Lazy.
    /// </summary>
    static readonly Lazy<bool> Menu = new Lazy<bool>(() => { GameRun.ToMainMenu(); GameRun.Do("wait 5"); return true; });

    [Fact]
    public void D1_D2_D3_GarageListsKartsShowsOneAndEquipsAnother()
    {
        Assert.True(Menu.Value);
        string list = GameRun.Do("click GUIManager/CENTER/main_menu/garagebtn", "wait 1");
        Assert.Contains(1536, GameRun.Server.Received);
        foreach (string kart in new[] { "carpair0/name  label \"Comet\"", "carpair1/name  label \"Breeze\"", "carpair2/name  label \"Thunder\"", "carpair0/level  label \"LV.3\"" })
            Assert.Contains(Garage + kart, list);
        string detail = GameRun.Do("click " + Garage + "showDetail", "wait 1");
        foreach (string shown in new[] { "name  label \"Comet\"", "controlLevel  label \"LV.1\"", "stars0  sprite Star", "stars1  sprite StarBg", "skillsText0  label \"Unlocked\"" })
            Assert.Contains(Garage + shown, detail);
        // After equipping the second pair, the equip button must move from carpair1 to carpair0,
        // the kart equipped before.
        string equipped = GameRun.Do("click " + Garage + "carpair1", "click " + Garage + "carpair1/equip", "wait 1");
        Assert.Contains(1538, GameRun.Server.Received);
        Assert.DoesNotContain(Garage + "carpair1/equip  button", equipped);
        Assert.Contains(Garage + "carpair0/equip  button", equipped);
        GameRun.Do("click " + Garage + "close", "wait 2");
    }

    [Fact]
    public void E1_BagOpensOnItsItems()
    {
        Assert.True(Menu.Value);
        string bag = GameRun.Do("wait 2", "click GUIManager/CENTER/main_menu/beibaoBtn", "wait 1");
        Assert.Contains(1280, GameRun.Server.Received);
        // The first page must show the first item with count 1 and a page label of 1/2.
        foreach (string shown in new[] { "item/icon  sprite item_barricade", "item/count  label \"1\"", "pageLabel  label \"1/2\"" })
            Assert.Contains(Bag + shown, bag);
        GameRun.Do("click " + Bag + "close", "wait 2");
    }

    static string Do(params string[] commands) { return GameRun.Do(commands); }
    static bool Got(int id) { return GameRun.Server.Received.Contains(id); }
    /// <summary>
    /// Every change runs under the record's lock and gets the root JSON object of the record's
    /// data.
    /// </summary>
    static void Edit(Action<JsonObject> change) { lock (GameRun.Server.Record) change(GameRun.Server.Record.Data); }
    /// <summary>
    /// Sets one numeric field of the owned item with the given uid under GetInfoRep.userItemDic; a
    /// missing step in that path makes the chain fail.
    /// </summary>
    static void Kart(string uid, string field, int value) { Edit(d => d["GetInfoRep"]["userItemDic"][uid][field] = value); }
    /// <summary>
    /// GetInfoRep is rebuilt from a new Record made with the same seed, and DeepClone gives the
    /// data its own copy of the player node, since a System.Text.Json node can only have one
    /// parent.
    /// </summary>
    static void Reset() { Edit(d => { d["GetInfoRep"] = new GameServer.Record(GameRun.Server.Settings.Seed).Player.DeepClone(); d.Remove("UpgradeStarRep"); }); }
    /// The garage on Comet's detail (picking it also equips it again, whatever an earlier test equipped).
    static string OpenDetail()
    {
        Assert.True(Menu.Value);
        Reset();
        // Picks the garage line whose name label is Comet, and Split('/')[3] takes its pair
        // segment: GUIManager, CENTER, cart_port, then for example carpair0.
        string comet = Do("wait 2", "click GUIManager/CENTER/main_menu/garagebtn", "wait 1").Split('\n').First(l => l.Contains("/carpair") && l.EndsWith("/name  label \"Comet\"")).Split('/')[3];
        return Do("click " + Garage + comet, "wait 1", "click " + Garage + "showDetail", "wait 1");
    }
    static void CloseGarage() { Reset(); Do("click " + Garage + "close", "wait 2"); }

    [Fact]
    public void D5_StarUpgradeShowsTheServersRefusalsThenTheNewStarThenTheMallForMoreCards()
    {
        OpenDetail();
        // Each pair links a refusal code, forced through UpgradeStarRep.code, to the message box
        // text the next strength click must show.
        foreach (var refusal in new[] { Tuple.Create(30009, "Not enough coins."), Tuple.Create(20008, "This item does not fit here."), Tuple.Create(20009, "The kart level is too low."), Tuple.Create(20010, "The kart parts are not upgraded enough.") })
        {
            Edit(d => d["UpgradeStarRep"] = new JsonObject { ["code"] = refusal.Item1 });
            Assert.Contains("MessageBox/message  label \"" + refusal.Item2 + "\"", Do("click " + Garage + "strength", "wait 1"));
        }
        // With the override gone the record answers normally: star 1 turns to Star and skill text
        // 1 unlocks, and one more strength click opens the card shop popup for Thunder cards
        // instead.
        Edit(d => d.Remove("UpgradeStarRep"));
        string upgraded = Do("click " + Garage + "strength", "wait 1");
        Assert.Contains(Garage + "stars1  sprite Star", upgraded);
        Assert.Contains(Garage + "skillsText1  label \"Unlocked\"", upgraded);
        Assert.Contains(Garage + "shopbuyShowObj/name  label \"Thunder cards\"", Do("click " + Garage + "strength", "wait 1"));
        Do("click " + Garage + "shopbuyShowObj/close");
        CloseGarage();
    }

    [Fact]
    public void D6_ControlUpgradeIsSentThenStoppedByKartLevelThenByGold()
    {
        OpenDetail();
        // The first control upgrade reaches LV.2 and sends 1542; the second click is stopped with
        // the kart level 5 message.
        Assert.Contains(Garage + "controlLevel  label \"LV.2\"", Do("click " + Garage + "controlremake", "wait 1"));
        Assert.True(Got(1542));
        Assert.Contains("MessageBox/message  label \"Kart level 5 needed\"", Do("click " + Garage + "controlremake", "wait 1"));
        Kart("2", "itemLevel", 5);
        // Raising uid 2's itemLevel to 5 only shows after the garage is closed and opened again,
        // and the next limit hit is 20000 coins.
        Do("click " + Garage + "close", "wait 2", "click GUIManager/CENTER/main_menu/garagebtn", "wait 1", "click " + Garage + "showDetail", "wait 1");
        Assert.Contains("MessageBox/message  label \"20000 coins needed\"", Do("click " + Garage + "controlremake", "wait 1"));
        // OK on the coins box must open the money shop, which is then closed before the garage.
        Assert.Contains("GUIManager/CENTER/popup_money_shop_new/closeBtn  button", Do("click MessageBox/bty_ok", "wait 2"));
        Do("click GUIManager/CENTER/popup_money_shop_new/closeBtn", "wait 1");
        CloseGarage();
    }

    [Fact]
    public void D7_ProficiencyCardTappedOnceThenHeldForMore()
    {
        OpenDetail();
        Do("click " + Garage + "proficientAddButton");
        // Counted before the tap, because earlier tests may already have sent 1546.
        int uses = GameRun.Server.Received.Count(id => id == 1546);
        string tapped = Do("click " + Garage + "proficientItem1", "wait 1");
        // One tap uses one card: proficiency reads 50/300 and 3 cards are left.
        Assert.Contains(Garage + "proficient  label \"50/300\"", tapped);
        Assert.Contains(Garage + "proficientItem1  label \"3\"", tapped);
        string held = Do("press " + Garage + "proficientItem2 down", "wait 1.5", "press " + Garage + "proficientItem2 up", "wait 1");
        Assert.Contains(Garage + "level  label \"LV.4\"", held);
        Assert.Contains(Garage + "proficientItem2  label \"0\"", held);
        // Holding the second card for 1.5 s uses all of them and reaches LV.4, yet only two 1546
        // ids arrive in all, one for the tap and one for the whole hold.
        Assert.Equal(uses + 2, GameRun.Server.Received.Count(id => id == 1546));
        CloseGarage();
    }

    [Fact]
    public void D4_KartBuiltFromItsCardsJoinsTheOwnedKarts()
    {
        OpenDetail();
        // Leaves the detail, switches to karts not owned, and builds the first one with strength;
        // afterwards only Blaze is left unowned and Nova appears among the owned karts at
        // carpair3.
        Do("click " + Garage + "detailClose", "click " + Garage + "notOwnedTag", "click " + Garage + "carpair0", "click " + Garage + "showDetail", "wait 1");
        string built = Do("click " + Garage + "strength", "wait 1");
        Assert.True(Got(1540));
        Assert.Contains(Garage + "carpair0/name  label \"Blaze\"", built);
        Assert.DoesNotContain(Garage + "carpair1/", built);
        Assert.Contains(Garage + "carpair3/name  label \"Nova\"", Do("click " + Garage + "ownedTag", "wait 1"));
        CloseGarage();
    }

    [Fact]
    public void E1_BagTabsListPartsCardsAndDrivers()
    {
        Assert.True(Menu.Value);
        string parts = Do("wait 2", "click GUIManager/CENTER/main_menu/beibaoBtn", "wait 1", "click " + Bag + "componentTab");
        Assert.Contains(Bag + "item/icon  sprite part_engine", parts);
        Assert.Contains(Bag + "grid/item(Clone)/icon  sprite part_control", parts);
        // The third entry on the cards tab must show the chip_kart sprite; E5 later opens that
        // same entry's get-more popup.
        string cards = Do("click " + Bag + "strengThenTab");
        Assert.Contains(Bag + "item/icon  sprite ticket", cards);
        Assert.Contains(Bag + "grid/item(Clone)[2]/icon  sprite chip_kart", cards);
        string drivers = Do("click " + Bag + "roleTab", "click " + Bag + "item");
        foreach (string shown in new[] { "grid/item(Clone)[0]/icon  sprite char_girl", "grid/item(Clone)[1]/icon  sprite char_boy", "itemName  label \"Kip\"", "havedNumber  label \"3 days left\"" })
            Assert.Contains(Bag + shown, drivers);
        Do("click " + Bag + "close", "wait 2");
    }

    [Fact]
    public void E2_E3_BagPagesUsesAnItemAndSellsItAfterAsking()
    {
        Assert.True(Menu.Value);
        // Page 2 of 2 is reached with rightBtn; using its item sends 1546 and leaves 4 owned.
        Assert.Contains(Bag + "pageLabel  label \"2/2\"", Do("wait 2", "click GUIManager/CENTER/main_menu/beibaoBtn", "wait 1", "click " + Bag + "rightBtn"));
        string used = Do("click " + Bag + "item", "click " + Bag + "useBtn", "wait 1");
        Assert.True(Got(1546));
        Assert.Contains(Bag + "itemName  label \"Boost start\"", used);
        Assert.Contains(Bag + "havedNumber  label \"Owned: 4\"", used);
        // The sale asks about all 4 owned for 200 coins; after OK, 1282 is sent and the page label
        // drops to 1/1.
        Assert.Contains("MessageBox/message  label \"Sell 4 x Boost start for 200 coins?\"", Do("click " + Bag + "saleBtn"));
        Assert.Contains(Bag + "pageLabel  label \"1/1\"", Do("click MessageBox/bt_ok", "wait 1"));
        Assert.True(Got(1282));
        Do("click " + Bag + "close", "wait 2");
    }

    [Fact]
    public void E4_BagRoleTabSwitchesTheDriverAndBack()
    {
        Assert.True(Menu.Value);
        Do("wait 2", "click GUIManager/CENTER/main_menu/beibaoBtn", "wait 1", "click " + Bag + "roleTab", "click " + Bag + "grid/item(Clone)[0]", "click " + Bag + "useBtn", "wait 1");
        // The server record's itemChar follows the driver used: entry [0] gives 5, and entry [1]
        // puts it back to 1.
        Assert.Equal("5", GameRun.Server.Record.Player["itemChar"].ToString());
        Do("click " + Bag + "grid/item(Clone)[1]", "click " + Bag + "useBtn", "wait 1");
        Assert.Equal("1", GameRun.Server.Record.Player["itemChar"].ToString());
        Do("click " + Bag + "close", "wait 2");
    }

    [Fact]
    public void E5_E6_GetMoreShowsDropPlacesAndJumpsToLottoMallAndStage_TicketOpensTheShop()
    {
        Assert.True(Menu.Value);
        // Using the ticket on the cards tab must send 3584 and open the shop.
        string shop = Do("wait 2", "click GUIManager/CENTER/main_menu/beibaoBtn", "wait 1", "click " + Bag + "strengThenTab", "click " + Bag + "item", "click " + Bag + "useBtn", "wait 1");
        Assert.True(Got(3584));
        Assert.Contains("GUIManager/CENTER/shop/close  button", shop);
        // The chip's getBtn popup lists its count of 25 and two stage names; after the popup's
        // close, the treasure window's title is expected.
        string popup = Do("click GUIManager/CENTER/shop/close", "wait 1", "click " + Bag + "grid/item(Clone)[2]", "click " + Bag + "getBtn");
        foreach (string shown in new[] { "lblitemCount  label \"25\"", "missName1  label \"Warm-up\"", "missName2  label \"Duel in the dunes\"" })
            Assert.Contains(Bag + "systempopup/" + shown, popup);
        Assert.Contains("GUIManager/CENTER/treasure/title1  label \"Coloured box\"", Do("click " + Bag + "systempopup/close", "wait 1"));
        Do("click GUIManager/CENTER/treasure/close", "wait 1", "click " + Bag + "close", "wait 2");
        // The garage's part popup: its shop button opens the mall, its stage the PVE map.
        OpenDetail();
        // The control part button opens the part popup, whose pveBtn4 leads to the mall and whose
        // pveBtn1 leads to the PVE map.
        Assert.Contains(Garage + "systempopup/lblitemName  label \"Control parts\"", Do("click " + Garage + "controlBtn1", "wait 1"));
        Assert.Contains("GUIManager/CENTER/shop/close  button", Do("click " + Garage + "systempopup/pveBtn4", "wait 2"));
        string stage = Do("click GUIManager/CENTER/shop/close", "wait 1", "click " + Garage + "controlBtn1", "click " + Garage + "systempopup/pveBtn1", "wait 2");
        Assert.Contains("GUIManager/CENTER/pve_map/maps0/p0/name  label \"Warm-up\"", stage);
        // The PVE map replaces the garage, so the garage prefix must be gone from the snapshot.
        Assert.DoesNotContain(Garage, stage);
        // Reset runs here by hand because this test leaves through the map's back button instead
        // of CloseGarage.
        Reset();
        Do("click GUIManager/CENTER/pve_map/back_btn", "wait 2");
    }
}
