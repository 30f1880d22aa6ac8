using System.Text.RegularExpressions;
using Xunit;

public class ShopTests
{
    private const string OPEN = "click " + GameRun.BUTTONS + "shopButton";
    private const string SHOP = "ShopPanel(Clone)/";
    private const string SKINS = SHOP + "SkinShop/Scroll View/Viewport/Content/";

    [Fact]
    public void TheShopListsSkinsAndBuildsTheTrailListOnce()
    {
        // The trail tab is opened twice, yet only three trail icons appear, so the list is built
        // once.
        string output = new GameRun().Run(OPEN, "show ShopPanel(Clone)",
            "click " + SHOP + "effectButton", "click " + SHOP + "skinButton", "click " + SHOP + "effectButton",
            "show " + SHOP + "TrailShop", "show " + SHOP + "effectButton");

        Assert.Contains("Coin\n    Text \"0\"", output);
        Assert.Contains("skinButton [shopSelect]", output);
        Assert.Contains("1\n            icon [skin1]\n            useText \"使用中\"", output);
        Assert.Contains("2\n            icon [skin2]\n            price \"100\"", output);
        Assert.Contains("4\n            icon [skin4]\n            adIcon \"看广告解锁\"", output);
        Assert.Equal(3, Regex.Matches(output, @"icon \[trail").Count);
        Assert.EndsWith("effectButton [shopSelect]\n  Text \"特效\"\n", output);
    }

    [Fact]
    public void TooFewCoinsOpenTheCoinPanelWhoseAdPaysThenASkinIsBoughtAndUsed()
    {
        GameRun game = new GameRun();
        // Starting with 0 coins, skin 2 (price 100) opens the coin panel. Its Button asks for a
        // reward ad, and answer 1 pays 100. The next click buys skin 2 (coins back to 0) and the
        // last one uses it.
        string output = game.Run(OPEN, "click " + SKINS + "2", "show " + SHOP + "Panel",
            "click " + SHOP + "Panel/Panel/Button", "send PlatformControl AndroidCallUnity 1",
            "show " + SHOP + "Panel", "show " + SHOP + "Coin",
            "click " + SKINS + "2", "show " + SHOP + "Coin", "click " + SKINS + "2", "show " + SKINS + "1");

        Assert.Contains("Panel\n  Panel\n", output);
        Assert.Contains("android: UnityCallAndroid REWARD", output);
        Assert.Contains("error: no active object at " + SHOP + "Panel\nCoin\n  Text \"100\"\n", output);
        Assert.Contains("Coin\n  Text \"0\"\n", output);
        // Skin 1 is no longer the one in use.
        Assert.EndsWith("useText \"使用\"\n", output);
        // After a restart skin 2 is still in use and the coins stay at 0.
        string restarted = game.Run(OPEN, "show " + SKINS + "2", "show " + SHOP + "Coin");
        Assert.Contains("useText \"使用中\"\nCoin\n  Text \"0\"\n", restarted);
    }

    [Fact]
    public void AnAdItemUnlocksOnAPlayedAdAndAFailedAdShowsTheNoAdTipThatClosesItself()
    {
        // A failed ad (0) shows the no-ad tip, which must close within 2.5 seconds. A played ad
        // (1) then unlocks skin 4.
        string output = new GameRun().Run(OPEN, "click " + SKINS + "4", "send PlatformControl AndroidCallUnity 0",
            "show NoAdTipPanel(Clone)", "wait 2.5", "show NoAdTipPanel(Clone)",
            "click " + SKINS + "4", "send PlatformControl AndroidCallUnity 1", "show " + SKINS + "4");

        Assert.Contains("NoAdTipPanel(Clone)\n  tip", output);
        Assert.Contains("error: no active object at NoAdTipPanel(Clone)\n", output);
        Assert.EndsWith("4\n  icon [skin4]\n  useText \"使用\"\n", output);
    }

    [Fact]
    public void CloseBringsBackTheMainEffect()
    {
        // Closing removes the shop and the main logo gets its particle effect back.
        string output = new GameRun().Run(OPEN, "click " + SHOP + "closeButton", "show ShopPanel(Clone)", "show " + GameRun.MAIN + "logo");

        Assert.EndsWith("error: no active object at ShopPanel(Clone)\nlogo\n  Particle System\n", output);
    }
}
