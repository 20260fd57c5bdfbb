/*
 * Checks the spoon-and-cereal game. Clicks swing the spoon and are counted. Idle spells turn
 * cereals one per interval until all five are turned and the game is solved. Time running out
 * shows a scoreboard with a click record kept across days. Each test begins on day one, where MG1
 * is the first game, and later days are started with ChangePhase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGame1Tests
{
    [Fact]
    public void ClickSwingsTheSpoonAndCounts()
    {
        Play.DayOne();

        // A click plays the spoon sound, counts, and lifts the spoon to y = 1 with one of three
        // swing sprites.
        string swung = Play.Commands("click", "wait 0.1");

        Assert.Contains("sound: mg1fx_spoon", swung);
        Assert.Contains("Clicks: 1", swung);
        Assert.Contains("Spoon: active True, position (0, 1, 0)", Play.Commands("show Spoon"));
        Assert.Contains(Play.Find<SpriteRenderer>("Spoon").sprite.name, new[] { "spoons1", "spoons2", "spoons3" });

        // 0.2 s later the spoon is back at y = -1 with its rest sprite, and the timer still reads
        // 15.
        string back = Play.Commands("wait 0.2", "show Spoon");

        Assert.Contains("Timer: 15", back);
        Assert.Contains("position (0, -1, 0), scale (1, 1, 1), sprite spoons0", back);
        // Ten clicks in all take the instruction away.
        Play.Commands(Enumerable.Repeat("click", 9).ToArray());
        Assert.Contains("Instruction: Instruction", Play.player.Screen());
        Play.Commands("click");
        Assert.DoesNotContain("Instruction:", Play.player.Screen());
    }

    [Fact]
    public void IdleTurnsCerealsOnePerIntervalUntilSolved()
    {
        Play.DayOne();

        // 4.1 s idle turns the first cereal into Puk_0, with the puk sound and the TransformPuk
        // animator flag.
        string turned = Play.Commands("wait 4.1", "show Puk_0");

        Assert.Contains("sound: mg1fx_puk", turned);
        Assert.Contains("Puk_0: active True, position (-2, -2, 0), scale (1, 1, 1), sprite Cerial0, sortingOrder 0, animator Reset=False TransformBack=False TransformPuk=True", turned);
        // A click turns it back: it is named Cerial0 again, with TransformBack set.
        Assert.Contains("animator Reset=False TransformBack=True TransformPuk=False", Play.Commands("click", "show Cerial0"));

        // After a click the next idle spell starts over: one cereal per interval, not several at once,
        // and with its sound again.
        Assert.Contains("sound: mg1fx_puk", Play.Commands("wait 4.05"));
        // Exactly one cereal has turned 4.05 s after the click, because the idle time restarted
        // from the click.
        Assert.Equal(new[] { "Cerial1", "Cerial2", "Cerial3", "Cerial4", "Puk_0" }, Play.Find<MiniGame1>("MiniGame1").ceralsList.Select(c => c.name).OrderBy(n => n));

        // Still unsolved 5 s later, the game is expected to be solved within 2.1 s more, with MG2
        // active and its Guide shown.
        Play.Commands("wait 5");
        Assert.False(Play.Gm.mg1Solved);
        string next = Play.Commands("wait 2.1");
        Assert.True(Play.Gm.mg1Solved);
        Assert.True(Play.Gm.MG2.activeInHierarchy);
        Assert.Contains("Guide: Guide", next);
    }

    [Fact]
    public void CerealsTurnedWhenTimeRunsOutTurnAgainNextDay()
    {
        Play.DayOne();
        // Idle spells of 3 and 3.5 s turn nothing; the last 7 s turns two before time runs out
        // with three clicks.
        Play.Commands("wait 3", "click", "wait 3", "click", "wait 3.5", "click", "wait 7");
        Assert.Contains("TotalClicks: 3", Play.player.Screen());
        Assert.Equal(new[] { "Cerial2", "Cerial3", "Cerial4", "Puk_0", "Puk_1" }, Play.Find<MiniGame1>("MiniGame1").ceralsList.Select(c => c.name).OrderBy(n => n));
        Play.Commands("wait 1", "click");

        // Day two without a single click: all five turn again and solve the game.
        Play.Gm.ChangePhase("MG1");
        Play.Commands("wait 2.1", "wait 11");
        Assert.True(Play.Gm.mg1Solved);
    }

    [Fact]
    public void TimeUpShowsScoreboardAndKeepsTheRecord()
    {
        Play.DayOne();
        // Fifteen clicks, each followed by a second's wait; the extra second lets the timer run
        // out.
        Play.Commands(Enumerable.Repeat("click\nwait 1", 15).SelectMany(c => c.Split('\n')).ToArray());
        Play.Commands("wait 1");

        string scoreboard = Play.player.Screen();
        Assert.Contains("TotalClicks: 15", scoreboard);
        Assert.Contains("Record: 15", scoreboard);
        // The rate is printed with two decimals.
        Assert.Contains("ClicksPerSecond: 0.98", scoreboard);
        Assert.False(Play.Gm.MG2.activeInHierarchy);
        // The scoreboard needs a second before a click passes on to MG2.
        Play.Commands("wait 1", "click");
        Assert.True(Play.Gm.MG2.activeInHierarchy);

        // Day two: fewer clicks leave the record where it was.
        Play.Gm.ChangePhase("MG1");
        Play.Commands("wait 2.1");
        // Eight clicks two seconds apart end the day two game with fewer clicks than the record.
        Play.Commands(Enumerable.Repeat("click\nwait 2", 8).SelectMany(c => c.Split('\n')).ToArray());

        string second = Play.player.Screen();
        Assert.Equal(2, Play.Gm.loopCount);
        Assert.Contains("TotalClicks: 8", second);
        Assert.Contains("Record: 15", second);
    }
}
