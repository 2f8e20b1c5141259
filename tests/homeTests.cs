/*
 * Loads the homepage, settings, tutorial and tutorialThumb scenes from prefs strings and checks
 * what they show and save, and where levelManager's calls lead. Results are read back as prefs,
 * texts, image colours, animator flags and the active scene name. A requested scene change shows
 * in play.scene only after a Host.tick. Movie playback and Play Games calls are checked in the
 * console output captured in play.log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class homeTests
{
    static levelManager lm()
    {
        return Object.FindObjectOfType<levelManager>();
    }

    [Fact]
    public void aNewPlayerStartsAtLevelOneWithItsGoals()
    {
        // With empty prefs the homepage writes level 1, a goal total of 5 and zeroed counters, and
        // shows the level 1 belt colour.
        play.start("homepage", "");
        Host.tick();
        Assert.Equal(new[] { 1, 5, 0, 0, 0 }, new[] { play.pref("Player Level"), play.pref("GoalTotal"), play.pref("CurrentTotal"), play.pref("Level Beginner"), play.pref("setTransferSource") });
        Assert.Equal("0", play.text("bestStreak"));
        Assert.Equal(new Color(249, 248, 24, 1), play.find<Image>("Beltcolor").color);
        Assert.Null(GameObject.Find("bbPanel"));
    }

    [Fact]
    public void backClosesTheGoalsPanelThenQuits()
    {
        play.start("homepage", "Player Level=1");
        Host.tick();
        Object.FindObjectOfType<goalsPanel>().showGP();
        Assert.True(play.flag("goalsPanel", "goalsclicked"));
        // Held Escape first closes the open goals panel instead of quitting; a later press of
        // mouse button 1 quits.
        Host.hold(KeyCode.Escape, 3);
        Assert.False(play.flag("goalsPanel", "goalsclicked"));
        Assert.False(Host.quit);
        Host.pressMouse(1);
        Assert.True(Host.quit);
    }

    [Theory]
    [InlineData(1, 9, 9)]
    [InlineData(0, 9, 4)]
    public void storedGoalsAreLoadedUnlessTheLevelIsNew(int kept, int storedTotal, int total)
    {
        // With kept 1, Level Beginner is 0 and the saved goals stand: total 9 and P2Consecutive 7.
        // With kept 0 the level is new, so level 2 with one stripe replaces them with a total of 4
        // and P2Consecutive 2.
        play.start("homepage", $"Player Level=2, Player Stripes=1, Level Beginner={1 - kept}, GoalTotal={storedTotal}, GoalP2Consecutive=7");
        Assert.Equal(total, Object.FindObjectOfType<goalManager>().Total);
        Assert.Equal(kept == 1 ? 7 : 2, play.pref("GoalP2Consecutive"));
    }

    [Fact]
    public void aNewLevelStoresOnlyTheGoalsItsStripesAndLevelUnlock()
    {
        // Level 4 without stripes stores a total of 5 and zeroes the other goals, including the
        // saved P1Consecutive of 3.
        play.start("homepage", "Player Level=4, Player Stripes=0, Level Beginner=1, GoalP1Consecutive=3");
        Assert.Equal(new[] { 5, 0, 0 }, new[] { play.pref("GoalTotal"), play.pref("GoalP1Consecutive"), play.pref("GoalCornersLR") });
        // With two stripes the goals for boards up to 4 are set, while P5 and P6, above the level,
        // are zeroed despite their saved 3.
        play.start("homepage", "Player Level=4, Player Stripes=2, Level Beginner=1, GoalP5Consecutive=3, GoalP6Perfect=3");
        Assert.Equal(new[] { 13, 5, 1, 5, 4, 3, 0, 0 }, new[] { "GoalTotal", "GoalP1Consecutive", "GoalCornersLR", "GoalP2Perfect", "GoalP3Consecutive", "GoalP4Consecutive", "GoalP5Consecutive", "GoalP6Perfect" }.Select(play.pref));
        play.start("homepage", "Player Level=6, Player Stripes=4, Level Beginner=1");
        Assert.Equal(new[] { 35, 10, 5 }, new[] { "GoalTotal", "GoalP6Perfect", "GoalCornersUL" }.Select(play.pref));
    }

    [Fact]
    public void theHomePageShowsTheStoredBeltStripesAndBest()
    {
        // Level 7 with two stripes shows an empty stripe label, the Color32 belt colour and only
        // the first two stripe images.
        play.start("homepage", "Player Level=7, Player Stripes=2, BestStreak=12");
        Host.tick();
        Assert.Equal("12", play.text("bestStreak"));
        Assert.Equal("", play.text("stripeLabel"));
        Assert.Equal((Color)new Color32(62, 62, 62, 249), play.find<Image>("Beltcolor").color);
        Assert.Equal(new[] { true, true, false, false }, new[] { "FirstStripe", "SecondStripe", "ThirdStripe", "FourthStripe" }.Select(name => play.find<Image>(name).enabled));
        bbm panel = Object.FindObjectOfType<bbm>();
        panel.showbbPanel();
        Assert.True(play.flag("bbPanel", "isShown"));
        Host.click(panel.gameObject);
        Assert.False(play.flag("bbPanel", "isShown"));
    }

    [Theory]
    [InlineData(0, "tutorialThumb")]
    [InlineData(1, "gameboard")]
    public void playGoesToTheTutorialUntilItIsDone(int tutored, string next)
    {
        // tutored 0 sends Play to the tutorial thumbnail; tutored 1 goes straight to the board.
        play.start("homepage", $"Player Level=1, tutored={tutored}");
        lm().playButtonClick();
        Host.tick();
        Assert.Equal(next, play.scene());
    }

    [Fact]
    public void theAudioSwitchFlipsTheSavedSetting()
    {
        play.start("settings", "AudioOnOff=0");
        Host.tick();
        // The toggle starts from the saved AudioOnOff, and each click flips both the toggle and
        // the pref.
        Assert.False(play.find<Toggle>("audio").isOn);
        Host.click(GameObject.Find("audio"));
        Assert.Equal(1, play.pref("AudioOnOff"));
        Host.click(GameObject.Find("audio"));
        Assert.Equal(0, play.pref("AudioOnOff"));
    }

    [Fact]
    public void settingsSaveTheLevelAndScoresAndReset()
    {
        play.start("settings", "Player Level=3, Player Stripes=2, CurrentTotal=6, Started=1, tutored=1");
        Host.tick();
        saveLevel save = Object.FindObjectOfType<saveLevel>();
        // saveThisLevel writes level and stripes and marks the level new; saveScores keeps
        // CurrentTotal and clears that mark; resetAll deletes Started and sets Level Beginner to 1
        // and tutored to 0.
        save.saveThisLevel();
        Assert.Equal(new[] { 3, 2, 1 }, new[] { play.pref("Player Level"), play.pref("Player Stripes"), play.pref("Level Beginner") });
        save.saveScores();
        Assert.Equal(new[] { 6, 0 }, new[] { play.pref("CurrentTotal"), play.pref("Level Beginner") });
        save.resetAll();
        Assert.False(PlayerPrefs.HasKey("Started"));
        Assert.Equal(new[] { 1, 0 }, new[] { play.pref("Level Beginner"), play.pref("tutored") });
    }

    [Fact]
    public void theTutorialPlaysTheMovieAndCountsTaps()
    {
        play.start("tutorialThumb", "");
        lm().playTut();
        Assert.Contains("instr.mp4", play.log.ToString());
        lm().LoadLevel("tutorial");
        Host.tick();
        GameObject tap = GameObject.Find("tapPanel");
        // Each tap raises the counter until disableTrigger; after that, taps no longer count.
        Host.click(tap);
        Host.click(tap);
        Assert.Equal("2", play.text("trainingText"));
        Object.FindObjectOfType<panelTrigger>().disableTrigger();
        Host.click(tap);
        Assert.Equal("2", play.text("trainingText"));
    }

    [Theory]
    [InlineData("tutorial", "tutorialThumb")]
    [InlineData("settings", "homepage")]
    public void backLeadsHome(string scene, string back)
    {
        play.start(scene, "Player Level=1");
        Host.tick();
        Host.hold(KeyCode.Escape);
        Assert.Equal(back, play.scene());
    }

    [Fact]
    public void playGamesSignsInAndTakesAchievementsAndScores()
    {
        play.start("homepage", "Player Level=1");
        Host.tick();
        playGamesio games = Object.FindObjectOfType<playGamesio>();
        games.unlockAchievement("belt");
        games.reportScore(7);
        // Only console lines starting with Play Games are kept, trimmed and compared in order:
        // sign-in, then the achievement, then the score.
        Assert.Equal(new[] { "Play Games: sign-in asked", "Play Games: achievement belt progress 100", "Play Games: score 7 to leaderboard YOUR_LEADERBOARD_ID" }, play.log.ToString().Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith("Play Games")));
    }

    [Theory]
    [InlineData("LoadLevel", "settings", "settings")]
    [InlineData("LoadNextLevel", null, "tutorialThumb")]
    [InlineData("playNow", null, "gameboard")]
    [InlineData("midLevel", null, "midboard")]
    [InlineData("getPromoted", null, "promotion")]
    [InlineData("settingsGo", null, "settings")]
    public void theLevelManagerLoadsWhatItNames(string method, string argument, string next)
    {
        play.start("homepage", "Player Level=1");
        // Calls the named public method by reflection, with the single string argument or with
        // none.
        typeof(levelManager).GetMethod(method).Invoke(lm(), argument == null ? null : new object[] { argument });
        Host.tick();
        Assert.Equal(next, play.scene());
    }

    [Fact]
    public void quitRequestQuits()
    {
        play.start("homepage", "Player Level=1");
        lm().QuitRequest();
        Assert.True(Host.quit);
    }
}
