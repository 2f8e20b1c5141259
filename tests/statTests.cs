/*
 * Checks the midboard scene, where statUpdate turns the last board's result in the prefs into goal
 * counters, a streak, stat rows and possibly a promotion. Some tests run the scene for about two
 * seconds and then read its rows, texts and saved prefs. Others load it through stats and read
 * statUpdate's Updated fields at once. setTransferSource=1 marks arrival from a board; with 0 the
 * rows show but the prefs keep their values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class statTests
{
    /// <summary>
    /// A perfect level-1 win at corner 2, with a total of 2 of 5 and a streak of 4.
    /// </summary>
    const string wonBoard = "Player Level=1, Player Stripes=0, GoalTotal=5, CurrentTotal=2, CurrentStreak=4, Correct=1, Last Board=1, Last Corner=2, PerfectBoard=1, setTransferSource=1";

    static statUpdate stats(string prefs)
    {
        play.start("midboard", prefs);
        return Object.FindObjectOfType<statUpdate>();
    }

    /// <summary>
    /// The text named part in row statItem&lt;place&gt;; Single fails if the row has none or more
    /// than one.
    /// </summary>
    static string row(int place, string part)
    {
        return GameObject.Find("statItem" + place).GetComponentsInChildren<Text>().Single(t => t.name == part).text;
    }

    [Fact]
    public void aWonBoardRaisesTheTotalAndTheStreak()
    {
        play.start("midboard", wonBoard + ", tutored=0");
        Host.run(2.1);
        // Row 1, the only row at level 1 without stripes, shows the total going from 2 to 3 of 5;
        // the win shows as correct in green, the streak goes from 4 to 5, and BestStreak follows.
        Assert.Equal(new[] { "total", "2", "3", "5" }, new[] { "Label", "oldStat", "newStat", "theGoal" }.Select(part => row(1, part)));
        Assert.Null(GameObject.Find("statItem2"));
        Assert.Equal("correct", play.text("result"));
        Assert.Equal((Color)new Color32(120, 159, 113, 249), play.find<Text>("result").color);
        Assert.Equal(new[] { "4", "5", "+ 1" }, new[] { play.text("Current"), play.text("Updated"), play.text("plusMinusStreak") });
        Assert.Equal(new[] { 3, 5, 5 }, new[] { play.pref("CurrentTotal"), play.pref("CurrentStreak"), play.pref("BestStreak") });
        // The new streak of 5 goes to the leaderboard, and with tutored 0 the noob prompt shows
        // until activateStart sets tutored.
        Assert.Contains("Play Games: score 5 to leaderboard", play.log.ToString());
        Assert.True(GameObject.FindGameObjectWithTag("dbtn").GetComponent<Button>().interactable);
        Assert.Equal(new[] { true, false, true, true }, new[] { "midC", "midCn", "goPlay", "noob" }.Select(name => GameObject.Find(name) != null));
        Object.FindObjectOfType<midC>().activateStart();
        Assert.Equal(1, play.pref("tutored"));
        Assert.Null(GameObject.Find("noob"));
    }

    [Fact]
    public void comingFromTheHomePageShowsTheRowsWithoutSaving()
    {
        play.start("midboard", wonBoard.Replace("setTransferSource=1", "setTransferSource=0") + ", tutored=1");
        Host.run(1.1);
        // Coming from the homepage, the old value is blank, the prefs keep total 2 and streak 4,
        // and midCn shows in place of midC and goPlay.
        Assert.Equal("", row(1, "oldStat"));
        Assert.Equal(new[] { 2, 4 }, new[] { play.pref("CurrentTotal"), play.pref("CurrentStreak") });
        Assert.Equal(new[] { false, true, false, false }, new[] { "midC", "midCn", "goPlay", "noob" }.Select(name => GameObject.Find(name) != null));
        Host.load("midboard");
        Object.FindObjectOfType<midC>().activateStart();
        Assert.NotNull(GameObject.Find("goPlay"));
    }

    [Fact]
    public void aLostBoardEndsTheStreak()
    {
        play.start("midboard", wonBoard.Replace("Correct=1", "Correct=0"));
        Host.run(2.1);
        // A loss shows board destroyed in red and resets CurrentStreak from 4 to 0.
        Assert.Equal("board destroyed", play.text("result"));
        Assert.Equal((Color)new Color32(171, 94, 78, 249), play.find<Text>("result").color);
        Assert.Equal("streak over", play.text("plusMinusStreak"));
        Assert.Equal(0, play.pref("CurrentStreak"));
    }

    [Theory]
    [InlineData(1, 0, 1, 1, "one stripe")]
    [InlineData(1, 4, 2, 0, "you are now a yellow belt.")]
    [InlineData(6, 4, 7, 0, "congratulations, you are now a black belt.")]
    public void meetingTheLastGoalPromotes(int level, int stripes, int newLevel, int newStripes, string told)
    {
        // CurrentTotal 4 plus the win meets the goal of 5. Below four stripes a stripe is added,
        // four stripes move to the next belt with none, and level 6 reaches black belt at 7.
        play.start("midboard", $"Player Level={level}, Player Stripes={stripes}, GoalTotal=5, CurrentTotal=4, Correct=1, Last Board=1, CurrentStreak=3, setTransferSource=1");
        Host.run(2.1);
        Assert.Equal("promotion", play.scene());
        Assert.Equal(new[] { newLevel, newStripes, 1, 0 }, new[] { play.pref("Player Level"), play.pref("Player Stripes"), play.pref("Level Beginner"), play.pref("CurrentTotal") });
        Host.tick();
        // The promotion scene then sets Just Promoted and clears Correct.
        Assert.Equal(new[] { 1, 0 }, new[] { play.pref("Just Promoted"), play.pref("Correct") });
        Assert.Equal(told, play.text("newColor"));
        Assert.Equal(newStripes == 0, GameObject.Find("NoStripes") != null);
        Assert.Equal(newStripes != 0, GameObject.Find("withStripes") != null);
        Assert.Equal("placeholder" + newLevel, play.find<Image>("bigImage").sprite.name);
        Assert.Contains("Play Games: achievement", play.log.ToString());
        Object.FindObjectOfType<panelSwitchers>().switchPanel();
        // Below level 7 the stripes panel gets the new stripe count; both paths end in midboard
        // with the streak raised from 3 to 4.
        if (newLevel < 7)
        {
            Assert.True(play.flag("stripes", "shoGolz") && play.flag("panelSwitchers", "moved"));
            Object.FindObjectOfType<panelSwitchers>().stripesAppear();
            Assert.Equal(newStripes, play.find<Animator>("panelSwitchers").GetInteger("stripe"));
            Object.FindObjectOfType<levelManager>().midLevel();
        }
        Host.run(2.2);
        Assert.Equal("midboard", play.scene());
        Assert.Equal(4, play.pref("CurrentStreak"));
    }

    [Theory]
    [InlineData(1, "GoalCornersUL=1, CurrentCornersUL=0")]
    [InlineData(2, "GoalP2Perfect=1")]
    [InlineData(3, "GoalP3Consecutive=1")]
    [InlineData(4, "GoalP4Perfect=1")]
    [InlineData(5, "GoalP5Consecutive=1")]
    [InlineData(6, "GoalP6Perfect=1")]
    public void withStripesEveryBoardUpToTheLevelMustBeMet(int level, string shortGoal)
    {
        // met meets the level 1 goals; each shortGoal adds an unmet goal for a board up to the
        // level, or drops CurrentCornersUL to 0, and that alone must block promotion.
        string met = $"Player Level={level}, Player Stripes=2, GoalTotal=3, CurrentTotal=3, GoalP1Consecutive=2, CurrentP1Consecutive=2, GoalCornersUL=1, CurrentCornersUL=1";
        statUpdate promoted = stats(met);
        promoted.checkIfPromoted();
        Assert.True(promoted.isPromoted);
        statUpdate held = stats(met + ", " + shortGoal);
        held.checkIfPromoted();
        Assert.False(held.isPromoted);
    }

    [Fact]
    public void theSeventhLevelIsNeverPromoted()
    {
        play.start("midboard", "Player Level=7, Player Stripes=4, Correct=1, Last Board=1, setTransferSource=1");
        Host.run(2.1);
        Assert.Equal("midboard", play.scene());
        // Level 7 stays in midboard with 13 rows, and row 2 shows no goal and no slash.
        Assert.Equal(13, Object.FindObjectsOfType<statItem>().Length);
        Assert.Equal(new[] { "", "" }, new[] { row(2, "theGoal"), row(2, "Slash") });
        Assert.Equal(7, play.pref("Player Level"));
    }

    [Fact]
    public void rowsFollowTheStoredGoalsAndAMissingGoalShowsFive()
    {
        play.start("midboard", "Player Level=3, Player Stripes=1, GoalTotal=0, GoalCornersUL=1, GoalCornersUR=2, GoalCornersLL=3, GoalCornersLR=4, GoalP2Perfect=2, GoalP3Consecutive=0, setTransferSource=0");
        Host.run(1.1);
        Assert.Equal(6, Object.FindObjectsOfType<statItem>().Length);
        // GoalTotal 0 shows as 5, and the corner goals 1 to 4 fill rows 2 to 5 in the order UL,
        // UR, LL, LR.
        Assert.Equal(new[] { "5", "1", "2", "3", "4" }, Enumerable.Range(1, 5).Select(place => row(place, "theGoal")));
    }

    [Fact]
    public void countersStopAtTheirGoalsAndTheStreakAddsTheBoard()
    {
        statUpdate won = stats("Player Level=3, Player Stripes=1, Correct=1, Last Board=3, Last Corner=1, PerfectBoard=1, GoalCornersUL=1, CurrentCornersUL=1, GoalP3Consecutive=2, CurrentP3Consecutive=1, GoalP3Perfect=1, CurrentP3Perfect=1, GoalTotal=5, CurrentTotal=5, CurrentStreak=4, setTransferSource=0");
        // Counters already at their goal stay there: CornersUL 1, P3Perfect 1 and Total 5.
        // P3Consecutive rises from 1 to its goal of 2, and the streak adds the board number: 4 + 3
        // = 7.
        Assert.Equal(new[] { 1, 2, 1, 5, 7 }, new[] { won.UpdatedCornersUL, won.UpdatedP3Consecutive, won.UpdatedP3Perfect, won.UpdatedTotal, won.updatedStreak });
    }

    [Theory]
    [InlineData(0, 0, 0)]
    [InlineData(1, 4, 0)]
    public void aLostBoardClearsTheRunBelowItsGoalAndTheStreakUnlessJustPromoted(int justPromoted, int streak, int consecutive)
    {
        statUpdate lost = stats($"Player Level=3, Player Stripes=1, Correct=0, Last Board=3, GoalP3Consecutive=2, CurrentP3Consecutive=1, GoalP2Consecutive=2, CurrentP2Consecutive=2, CurrentStreak=4, Just Promoted={justPromoted}, setTransferSource=0");
        // The loss clears P3Consecutive, which is 1 below its goal of 2; the streak of 4 drops to
        // 0 unless Just Promoted is 1.
        Assert.Equal(new[] { streak, consecutive }, new[] { lost.updatedStreak, lost.UpdatedP3Consecutive });
    }

    [Theory]
    [InlineData(1, 1, 9, 4)]
    [InlineData(1, 0, 9, 0)]
    [InlineData(0, 1, 0, 0)]
    public void theSeventhLevelCountsRunsWithoutLimit(int correct, int perfect, int consecutive, int consecutivePerfect)
    {
        statUpdate seventh = stats($"Player Level=7, Correct={correct}, PerfectBoard={perfect}, Last Board=2, CurrentP2Consecutive=8, CurrentP2ConsecutivePerfect=3, CurrentConsecutivePerfect=3, CurrentStreak=5, setTransferSource=0");
        // At level 7 a perfect win raises P2Consecutive from 8 to 9 and both perfect runs from 3
        // to 4. A plain win resets the perfect runs, and a loss resets all three. The streak
        // becomes 5 + 2 = 7 on a win and 0 on a loss.
        Assert.Equal(new[] { consecutive, consecutivePerfect, consecutivePerfect, correct * 7 }, new[] { seventh.UpdatedP2Consecutive, seventh.UpdatedP2ConsecutivePerfect, seventh.UpdatedConsecutivePerfect, seventh.updatedStreak });
    }
}
