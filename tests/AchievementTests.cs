using System.Text.RegularExpressions;
using Xunit;

public class AchievementTests
{
    private const string OPEN = "click " + GameRun.BUTTONS + "achieveButton";
    private const string PANEL = "AchievePanel(Clone)/";
    private const string ROWS = PANEL + "Scroll View/Viewport/Content/AchieveUiItem(Clone)";

    [Fact]
    public void ThePanelListsEachAchievementWithTextRewardAndProgress()
    {
        string output = new GameRun().Run(OPEN, "show AchievePanel(Clone)");

        // Five rows, one per achievement; the first is checked untouched, with nothing done yet
        // (0/1).
        Assert.Equal(5, Regex.Matches(output, "AchieveUiItem").Count);
        Assert.Contains("achieveIcon [achieveLevel]\n          achieveDesc \"完成1个关卡\"\n          coinSprite [rotaryCoin]\n          rewardNum \"+100\"\n          progressText \"0/1\"", output);
        Assert.Contains("weizhiRewardIcon \"?\"\n          rewardNum \"神秘大礼\"\n          progressText \"1/2\"", output);
    }

    [Fact]
    public void FinishedAchievementsAreClaimedOnceWithTheRewardPopup()
    {
        GameRun game = new GameRun();
        // A win, then a fail with a retry, then a fail and home: this fills the progress the first
        // two rows need before the panel opens.
        string output = game.Run("click " + GameRun.BUTTONS + "playButton", "send Level(Clone) Win",
            "send Level(Clone) Fail", "click GameOverPanel(Clone)/Contains/againButton",
            "send Level(Clone) Fail", "click GameOverPanel(Clone)/homeButton", OPEN,
            "click " + ROWS + "[0]/getButton", "show " + PANEL + "towLevelPanel/Allcontain",
            "click " + PANEL + "towLevelPanel/okButton", "show " + PANEL + "towLevelPanel",
            "click " + ROWS + "[1]/getButton", "show " + PANEL + "towLevelPanel/Allcontain");

        Assert.Contains("rewardImage [rotaryCoin]\n    rewardNum \"+ 100\"\n", output);
        // The okButton closes the reward popup, so showing it afterwards must give the error line.
        Assert.Contains("error: no active object at " + PANEL + "towLevelPanel\n", output);
        Assert.EndsWith("trailImage [trail2]\n", output);
        Assert.Contains("android: TkEvent TK_GET_ACHIEVE_REWARD 1", output);
        Assert.Contains("COIN\t100", game.Prefs);
        Assert.Contains("TrailDataObject_UNLOCK_2\t1", game.Prefs);
        // A second Run on the same game keeps its prefs, so the claim must survive a restart: the
        // row shows received and has no getButton.
        string restarted = game.Run(OPEN, "show " + ROWS + "[0]");
        Assert.Contains("haveReceive \"已领取\"", restarted);
        Assert.DoesNotContain("getButton", restarted);
    }

    [Fact]
    public void CloseBringsBackTheMainEffect()
    {
        string output = new GameRun().Run(OPEN, "click " + PANEL + "closeButton", "show AchievePanel(Clone)", "show " + GameRun.MAIN + "logo");

        // Closing removes the panel and the main logo gets its particle effect back.
        Assert.EndsWith("error: no active object at AchievePanel(Clone)\nlogo\n  Particle System\n", output);
    }
}
