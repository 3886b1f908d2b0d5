using System;
using System.Linq;
using Xunit;

/// Garage and bag (jobs D1-D3, E1): from the main menu, through the Player, against the stand-in servers.
public class GarageBagJobTests
{
    const string Garage = "GUIManager/CENTER/cart_port/", Bag = "GUIManager/CENTER/bag/";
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
        foreach (string shown in new[] { "item/icon  sprite item_boost", "item/count  label \"5\"", "pageLabel  label \"1/1\"" })
            Assert.Contains(Bag + shown, bag);
        GameRun.Do("click " + Bag + "close", "wait 2");
    }
}
