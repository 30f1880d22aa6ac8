using System;
using System.Text.RegularExpressions;
using Xunit;

public class GiftAndSignTests
{
    private const string SIGN = "SignPanel(Clone)/Bg/rewardRoot/rewardItem3";

    [Fact]
    public void TheGiftAdGivesCoinsOnceAndStartsTheCooldownShownOnThePanelAndTheMainButton()
    {
        GameRun game = new GameRun();
        string[] askForAd = { "click " + GameRun.BUTTONS + "giftPackageButton", "click GiftPackagePanel(Clone)/adButton" };

        // Answer 0 means the ad was not played: no cooldown text appears and no coins are added.
        Assert.DoesNotContain("timingText", game.Run(askForAd[0], askForAd[1], "send PlatformControl AndroidCallUnity 0", "show GiftPackagePanel(Clone)"));
        Assert.DoesNotContain("COIN", game.Prefs);
        string output = game.Run(askForAd[0], "show GiftPackagePanel(Clone)/diamondAddNum", askForAd[1],
            "send PlatformControl AndroidCallUnity 1", "show GiftPackagePanel(Clone)/adButton",
            "show " + GameRun.BUTTONS + "giftPackageButton");

        Assert.Contains("diamondAddNum \"+100\"", output);
        // A four-hour cooldown has just begun; the seconds are matched loosely because the real
        // clock runs on.
        Assert.Matches("timingText \"03:59:[0-5][0-9]\"", output);
        Assert.Matches("Image\n  Text \"03:59:[0-5][0-9]\"", output);
        Assert.Contains("COIN\t100\n", game.Prefs);
        // A later run still shows the cooldown under four hours.
        Assert.Matches("Text \"03:5", game.Run("show " + GameRun.BUTTONS + "giftPackageButton"));
    }

    [Fact]
    public void OnlyTodaysRewardCanBeClaimedOnceAndCloseBringsBackTheEffect()
    {
        GameRun game = new GameRun();
        // A first login two days ago makes today the third day, so rewardItem3 is the one
        // claimable item.
        game.SetPref(UIManager.FIRST_LOGIN_DAY_TIME, DateTime.Now.AddDays(-2).ToString());

        string shown = game.Run("show SignPanel(Clone)");
        Assert.Equal(7, Regex.Matches(shown, "rewardNum \"\\+").Count);
        // Seven rewards are listed but only today's has a getButton.
        Assert.Single(Regex.Matches(shown, "getButton"));
        Assert.Contains("day \"第3天\"\n  icon [trail2]\n  rewardNum \"+1\"\n  getButton", game.Run("show " + SIGN));
        string output = game.Run("click " + SIGN + "/getButton", "show " + SIGN,
            "click SignPanel(Clone)/Bg/closeButton", "show " + GameRun.MAIN + "logo");
        Assert.Contains("rewardNum \"+1\"\n  haveReceive \"已领取\"\n", output);
        Assert.EndsWith("logo\n  Particle System\n", output);
        Assert.Contains("TrailDataObject_UNLOCK_2\t1", game.Prefs);
        Assert.DoesNotContain("getButton", game.Run("show SignPanel(Clone)"));
    }
}
