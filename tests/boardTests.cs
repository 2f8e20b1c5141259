/*
 * Drives the gameboard and tutorialboard scenes frame by frame and checks the board they lay out
 * and how playback, clicks, pausing and sound behave. Each test loads a scene from a prefs string
 * through play.start, advances time with Host.tick or Host.run, and sends clicks and keys through
 * Host. It then reads results from scene components, animator parameters and saved prefs.
 * plainBoard reloads until the random layout suits a test, and until waits for a condition to come
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class boardTests
{
    /// <summary>
    /// Every circle in the loaded scene; the tests expect 81 on a board.
    /// </summary>
    static circle[] cells()
    {
        return Object.FindObjectsOfType<circle>();
    }

    /// <summary>Starts a board with at least three plain cells (small numbers can light them all) and returns them.</summary>
    static List<circle> plainBoard(string scene, string prefs)
    {
        List<circle> plain;
        // Each pass reloads the scene from the same prefs and ticks once, so cells are lit and the
        // trap is placed before filtering; the layout varies from one load to the next, hence the
        // retry.
        do
        {
            play.start(scene, prefs);
            Host.tick();
            plain = cells().Where(c => !c.activated && !c.jackpot).ToList();
        }
        while (plain.Count < 3);
        return plain;
    }

    static void until(Func<bool> done)
    {
        // Caps the wait at 10000 frames and asserts afterwards, so a condition that never comes
        // true fails the test instead of hanging it.
        for (int frame = 0; frame < 10000 && !done(); frame++)
        {
            Host.tick();
        }
        Assert.True(done());
    }

    /// <summary>
    /// Level and stripes set the range randomBoard must fall in: levels 1 to 6 with no stripes fix
    /// it to the level, level 4 with two stripes allows 1 to 4, and level 7 allows 1 to 6.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 1, 1)]
    [InlineData(2, 0, 2, 2)]
    [InlineData(3, 0, 3, 3)]
    [InlineData(4, 0, 4, 4)]
    [InlineData(5, 0, 5, 5)]
    [InlineData(6, 0, 6, 6)]
    [InlineData(4, 2, 1, 4)]
    [InlineData(7, 0, 1, 6)]
    public void eachBeltGetsItsBoards(int level, int stripes, int lowest, int highest)
    {
        play.start("gameboard", $"Player Level={level}, Player Stripes={stripes}");
        Host.tick();
        Assert.InRange(Object.FindObjectOfType<boardPattern>().randomBoard, lowest, highest);
        // The sorted order positions equal 1..81, so the 81 cells hold distinct positions.
        Assert.Equal(Enumerable.Range(1, 81), cells().Select(c => c.orderPosition).OrderBy(p => p));
    }

    [Theory]
    [InlineData(1, 0, 2)]
    [InlineData(3, 2, 3)]
    [InlineData(7, 0, 5)]
    public void blinksCycleThroughTheNumbersAndTheTrapLiesOnOne(int level, int stripes, int nip)
    {
        play.start("gameboard", $"Player Level={level}, Player Stripes={stripes}");
        Host.tick();
        allNumbersAndButton all = Object.FindObjectOfType<allNumbersAndButton>();
        Assert.Equal(nip, all.numberCombo.Count);
        Assert.Equal(all.totalBlinks, all.allBlinkNumbers.Count);
        int total = 0;
        // Blink numbers must be running sums of numberCombo, taken in turn; with a combo of 3 and
        // 4 they go 3, 7, 10, 14 and so on.
        for (int i = 0; i < all.totalBlinks; i++)
        {
            total += all.numberCombo[i % nip];
            Assert.Equal(total, all.allBlinkNumbers[i]);
        }
        // Blinks stop only when the next step would pass 81; a last sum of 79 with a next step of
        // 4 leaves 2, which is within 0 to 3.
        Assert.InRange(81 - total, 0, all.numberCombo[all.totalBlinks % nip] - 1);
        Assert.Contains(all.winningBlink, all.allBlinkNumbers);
        // The trap sits at the winning blink, and the other blink positions are exactly the lit
        // cells.
        Assert.Equal(all.winningBlink, cells().Single(c => c.jackpot).orderPosition);
        Assert.Equal(all.allBlinkNumbers.Where(b => b != all.winningBlink), cells().Where(c => c.activated).Select(c => c.orderPosition).OrderBy(p => p));
        // Building the pattern again must not grow the combo or the blinks.
        all.createFullPattern();
        Assert.Equal(new[] { nip, all.totalBlinks }, new[] { all.numberCombo.Count, all.allBlinkNumbers.Count });
    }

    [Fact]
    public void aBoardReplaysOnceThenShowsTheLossAndLeadsToMidboard()
    {
        play.start("gameboard", "Player Level=1, Correct=1");
        Host.tick();
        // The test expects level 1 to put the cell with permanentOrder 10 at order position 18.
        Assert.Equal(18, cells().Single(c => c.permanentOrder == 10).orderPosition);
        gamePlay game = Object.FindObjectOfType<gamePlay>();
        var lit = cells().Where(c => c.activated).OrderBy(c => c.orderPosition).ToList();
        Host.run(1);
        Assert.True(play.flag("messagePanel", "panelOn"));
        until(() => lit[0].animator.GetBool("isActive"));
        Assert.False(lit[1].animator.GetBool("isActive"));
        // The postpanel stays hidden when the replay ends and appears only later; by then the trap
        // shows its detonation and Correct has dropped from 1 to 0 for board 1.
        until(() => game.hasRepeated);
        Assert.False(play.flag("postpanel", "tActive"));
        until(() => play.flag("postpanel", "tActive"));
        Assert.True(cells().Single(c => c.jackpot).animator.GetBool("reDet"));
        Assert.Equal(0, play.pref("Correct"));
        Assert.Equal(1, play.pref("Last Board"));
        Host.click(GameObject.Find("postpanel"));
        Host.tick();
        Assert.Equal("midboard", play.scene());
    }

    [Fact]
    public void clickingTheTrapDuringPlaybackWins()
    {
        play.start("gameboard", "Player Level=1");
        // Six seconds in, playback is running, and the trap click saves the win, the board and the
        // corner before any further frame.
        Host.run(6);
        circle trap = cells().Single(c => c.jackpot);
        Host.click(trap.gameObject);
        Assert.Equal(1, play.pref("Correct"));
        Assert.Equal(1, play.pref("Last Board"));
        Assert.Equal(Object.FindObjectOfType<insertNumberPattern>().corner, play.pref("Last Corner"));
        until(() => play.flag("postpanel", "tActive"));
        Assert.True(trap.animator.GetBool("recapWinwin"));
    }

    [Fact]
    public void mistakesCostTriesOnceEachAndTheThirdDetonates()
    {
        List<circle> plain = plainBoard("gameboard", "Player Level=1");
        Host.run(1);
        // A wrong cell costs one try and clears PerfectBoard. The same wrong cell clicked again
        // costs nothing, a lit cell is marked found, and two more wrong cells use up the tries and
        // end the board.
        Host.click(plain[0].gameObject);
        Host.tick();
        Assert.Equal("2", play.text("errors"));
        Assert.Equal(0, play.pref("PerfectBoard"));
        Host.click(plain[0].gameObject);
        Host.tick();
        Assert.Equal("2", play.text("errors"));
        circle lit = cells().First(c => c.activated);
        Host.click(lit.gameObject);
        Assert.True(lit.animator.GetBool("isFound"));
        Host.click(plain[1].gameObject);
        Host.click(plain[2].gameObject);
        Assert.True(Object.FindObjectOfType<gamePlay>().hasRepeated);
    }

    [Fact]
    public void escapePausesAndResumeGoesOnFromTheSameCell()
    {
        play.start("gameboard", "Player Level=1, AudioOnOff=1");
        gamePlay game = Object.FindObjectOfType<gamePlay>();
        pausePanel pause = Object.FindObjectOfType<pausePanel>();
        Host.run(1);
        // Escape pauses the board: six paused seconds leave inSequence at 0, and six seconds after
        // resuming move it to 1.
        Host.hold(KeyCode.Escape);
        Assert.True(play.flag("pausePanel", "Paused"));
        Host.run(6);
        Assert.Equal(0, game.inSequence);
        pause.resumeGame();
        Host.run(6);
        Assert.Equal(1, game.inSequence);
        Host.hold(KeyCode.Escape);
        Host.run(2);
        Func<int> played = () => play.find<AudioSource>("blip1").plays + play.find<AudioSource>("blip2").plays;
        // While paused, the blips played lag pauseNumber by one; resuming plays the pending blip
        // at once.
        Assert.Equal(game.pauseNumber - 1, played());
        pause.resumeGame();
        Assert.Equal(game.pauseNumber, played());
        // A pause and resume 0.4 s into a step must not stack blips, so at most one more plays in
        // the next 1.5 s.
        Host.run(0.4);
        Host.hold(KeyCode.Escape);
        pause.resumeGame();
        int resumed = played();
        Host.run(1.5);
        Assert.InRange(played() - resumed, 0, 1);
        pause.quitGame();
        Host.tick();
        Assert.Equal("homepage", play.scene());
    }

    [Fact]
    public void theTutorialBoardGoesOnAfterEachLitCellAndTakesAWrongClick()
    {
        // Unlike on gameboard, a wrong click here only costs a try: errors drops to 2,
        // PerfectBoard clears and playback still reaches the second lit cell.
        List<circle> plain = plainBoard("tutorialboard", "Player Level=1");
        Host.run(1);
        gameplaytut game = Object.FindObjectOfType<gameplaytut>();
        Host.click(plain[0].gameObject);
        Assert.Equal(2, game.errors);
        Assert.Equal(0, play.pref("PerfectBoard"));
        var lit = cells().Where(c => c.activated).OrderBy(c => c.orderPosition).ToList();
        until(() => lit[1].animator.GetBool("isActive"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void blipsPlayOnlyWithAudioOn(int audio, bool heard)
    {
        play.start("gameboard", $"Player Level=1, AudioOnOff={audio}");
        Host.run(8);
        Assert.Equal(heard, play.find<AudioSource>("blip1").plays + play.find<AudioSource>("blip2").plays > 0);
    }
}
