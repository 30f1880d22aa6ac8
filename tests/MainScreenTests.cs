using System;
using System.Text.RegularExpressions;
using Xunit;

public class MainScreenTests
{
    [Fact]
    public void StartShowsTheMainScreenAsksForTheBannerAndOpensSignInAndTheNamePrompt()
    {
        // Start must ask Android for the banner and open the main screen, sign-in and the name
        // prompt together.
        string output = new GameRun().Run("show");

        Assert.Contains("android: UnityCallAndroid BANNER", output);
        Assert.Contains("MainUi(Clone)", output);
        Assert.Contains("playButton", output);
        Assert.Contains("SignPanel(Clone)", output);
        Assert.Contains("inputNameImage", output);
    }

    [Theory]
    [InlineData(7, true)]
    [InlineData(8, false)]
    public void SignInOpensByItselfOnlyWithinSevenDaysOfTheFirstStart(int daysAgo, bool opens)
    {
        GameRun game = new GameRun();
        game.SetPref(UIManager.FIRST_LOGIN_DAY_TIME, DateTime.Now.AddDays(-daysAgo).ToString());

        Assert.Equal(opens, game.Run("show").Contains("SignPanel(Clone)"));
    }

    [Fact]
    public void AnEmptyNameKeepsThePromptAndANameIsKeptAcrossARestart()
    {
        GameRun game = new GameRun();
        string ok = "click " + GameRun.MAIN + "inputNameImage/okButton";

        // With an empty name the prompt stays open: showing it gives no error.
        Assert.DoesNotContain("error", game.Run(ok, "show " + GameRun.MAIN + "inputNameImage"));
        string named = game.Run("type " + GameRun.MAIN + "inputNameImage/InputField Tom", ok, "show MainUi(Clone)");
        Assert.DoesNotContain("inputNameImage", named);
        Assert.Contains("Particle System", named);
        Assert.Contains("USER_NAME\tTom", game.Prefs);
        // The saved name keeps the prompt away after a restart.
        Assert.DoesNotContain("inputNameImage", game.Run("show MainUi(Clone)"));
    }

    [Fact]
    public void SettingsTurnVoiceAndVibrationOffKeepThemAndCloseBringsBackTheEffect()
    {
        GameRun game = new GameRun();
        string output = game.Run("click " + GameRun.BUTTONS + "settingButton",
            "click SettingPanel(Clone)/AllContain/Voice/openVoice",
            "click SettingPanel(Clone)/AllContain/Vibrate/openVibrate",
            "show Main Camera",
            "click SettingPanel(Clone)/closeButton",
            "show " + GameRun.MAIN + "logo");

        // Only one button sound across the four clicks: the clicks after voice is turned off make
        // none.
        Assert.Single(Regex.Matches(output, "sound: button"));
        Assert.Contains("Main Camera (muted)", output);
        Assert.Contains("Particle System", output);
        string restarted = game.Run("show Main Camera", "click " + GameRun.BUTTONS + "settingButton", "show SettingPanel(Clone)");
        Assert.Contains("Main Camera (muted)", restarted);
        Assert.Contains("closeVoice", restarted);
        Assert.Contains("closeVibrate", restarted);
        Assert.DoesNotContain("openV", restarted);
    }

    [Fact]
    public void PlayFailAgainShopAndHome()
    {
        GameRun game = new GameRun();
        string output = game.Run("click " + GameRun.BUTTONS + "playButton",
            "show MainUi(Clone)",
            "show Level(Clone)",
            "send Level(Clone) Fail",
            "click GameOverPanel(Clone)/Contains/againButton",
            "show GameOverPanel(Clone)",
            "send Level(Clone) Fail",
            "click GameOverPanel(Clone)/Contains/shopButton",
            "show ShopPanel(Clone)/shopTitle",
            "click ShopPanel(Clone)/closeButton",
            "click GameOverPanel(Clone)/homeButton",
            "show Level(Clone)",
            "show " + GameRun.BUTTONS + "playButton");

        // Play hides MainUi and shows the level.
        Assert.Contains("error: no active object at MainUi(Clone)\nLevel(Clone)\n", output);
        // Again closes the game-over panel until the next fail.
        Assert.Contains("error: no active object at GameOverPanel(Clone)\n", output);
        Assert.Contains("shopTitle \"商店\"", output);
        // Home removes the level and brings back the main buttons.
        Assert.EndsWith("error: no active object at Level(Clone)\nplayButton\n  playText \"开始\"\n", output);
        // Counts the single retry.
        Assert.Contains("START_AGAIN_TIME\t1", game.Prefs);
    }

    [Fact]
    public void AWonRoundIsCountedAndTheInterstitialTipAsksForTheAdAndClosesItself()
    {
        GameRun game = new GameRun();
        string output = game.Run("click " + GameRun.BUTTONS + "playButton",
            "send Level(Clone) Win",
            "show InterstitialTipPanel(Clone)",
            "wait 4",
            "show InterstitialTipPanel(Clone)");

        Assert.Contains("InterstitialTipPanel(Clone)\n  tip", output);
        Assert.Contains("android: UnityCallAndroid INTERSTITIAL", output);
        Assert.EndsWith("error: no active object at InterstitialTipPanel(Clone)\n", output);
        Assert.Contains("CUR_FINISH_LEVEL_NUM\t1", game.Prefs);
    }
}
