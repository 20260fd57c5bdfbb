/*
 * Plays whole days across the three mini-games and checks the handovers between them. These cover
 * the day banner, the day count and the heart sprite that follows it, the solved screens on later
 * days, and the ending once all three games are solved. Each test is one continuous scripted
 * session, so every block of commands starts where the previous one left the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayLoopTests
{
    private static string[] ClickFor(int seconds)
    {
        // One click and one one-second wait per second: ClickFor(2) gives click, wait 1, click,
        // wait 1.
        return Enumerable.Repeat("click\nwait 1", seconds).SelectMany(c => c.Split('\n')).ToArray();
    }

    [Fact]
    public void EachDayShowsItsBannerAndSolvedGamesPassOn()
    {
        // Day 1: MG1 runs out of time, MG2 and MG3 are solved.
        Play.DayOne();
        Play.Commands(ClickFor(14));
        // The rest of day one: the scoreboard click passes on to MG2, the password shuts the
        // desktop down, and P switches MG3's TV off, which brings the banner.
        Play.Commands("wait 2.5", "click", "wait 1.1", "click", "press Shutdown", "type escape_your_loop", "press OK", "wait 2.1", "wait 1.1", "click", "key P");
        Assert.Contains("Text: Day 2", Play.Commands("wait 1"));
        // The banner holds about three seconds: MG1 is still inactive at 2.9 s and active again by
        // 3.1 s.
        Play.Commands("wait 1.9");
        Assert.False(Play.Gm.MG1.activeSelf);
        Assert.DoesNotContain("Text: Day 2", Play.Commands("wait 0.2"));
        Assert.True(Play.Gm.MG1.activeSelf);
        Assert.Equal(2, Play.Gm.loopCount);
        // The heart sprite's name carries the day count.
        Assert.Equal("heartuh2", Play.Find<SpriteRenderer>("Heart").sprite.name);

        // Day 2: the solved games show their solved screens until a click.
        Play.Commands(ClickFor(14));
        Play.Commands("wait 2.5", "click", "wait 0.1");
        // A game solved on an earlier day shows Fired and SolvedContinue instead of being
        // replayed, and each click passes on to the next game.
        Assert.Contains("Fired: Fired\nSolvedContinue: SolvedContinue\n", Play.player.Screen());
        Play.Commands("click", "wait 0.1");
        Assert.True(Play.Gm.MG3.activeSelf);
        Assert.Contains("SolvedContinue: SolvedContinue", Play.player.Screen());
        // The click on MG3's solved screen is what brings the Day 3 banner.
        Assert.Contains("Text: Day 3", Play.Commands("click"));
        Play.Commands("wait 2.1");
        Assert.Equal(3, Play.Gm.loopCount);
        Assert.Equal("heartuh3", Play.Find<SpriteRenderer>("Heart").sprite.name);
        Assert.Equal("Don't you dare to let the milk get spoiled!", Play.Find<Text>("Feed").text);
    }

    [Fact]
    public void AllSolvedEndsWithTheEnding()
    {
        Play.DayOne();
        // Without clicks MG1 is solved by idling; the password and P then solve the other two, so
        // the next day shows only solved screens.
        Play.Commands("wait 10.2", "wait 1.1", "click", "press Shutdown", "type Escape Your Loop", "press OK", "wait 2.1", "wait 1.1", "click", "key P", "wait 2.1");
        Assert.Contains("SolvedContinue: SolvedContinue", Play.player.Screen());
        Play.Commands("click", "wait 2.1");
        Transform ending = Play.Gm.Ending.transform;
        Assert.True(ending.gameObject.activeSelf);
        // reachedPos stays false while the ending is still moving into place.
        Assert.False(ending.GetComponent<Ending>().reachedPos);

        // Before it has arrived, neither hovering nor clicking does anything.
        Play.Commands("hover Pokal", "click");
        Assert.Equal("notSelected", Play.Find<SpriteRenderer>("PokalBG").sprite.name);
        Assert.False(Play.Gm.Fin.activeSelf);

        Play.Commands("wait 1");
        Assert.True(ending.GetComponent<Ending>().reachedPos);
        // It comes to rest at a local y between -0.1 and 0.
        Assert.InRange(ending.localPosition.y, -0.1f, 0);
        Play.Commands("hover Pokal");
        Assert.Equal("selected", Play.Find<SpriteRenderer>("PokalBG").sprite.name);
        // The hovered item is scaled up to 1.2.
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), Play.Find("PokalBG").transform.localScale);
        Play.Commands("hover Krawatte_1x");
        Assert.Equal("notSelected", Play.Find<SpriteRenderer>("PokalBG").sprite.name);
        Assert.Equal("selected", Play.Find<SpriteRenderer>("Krawatte_1x").sprite.name);

        Play.Commands("hover Pokal");
        Assert.Contains("Fin: Fin", Play.Commands("click"));
        // Clicking the tie restarts play at MG1, and loopCount stays at 2.
        Play.Commands("hover Krawatte_1x", "click");
        Assert.True(Play.Gm.MG1.activeSelf);
        Assert.Equal(2, Play.Gm.loopCount);
    }
}
