/*
 * Checks that a fresh scene shows the intro, and that clicking the tie starts day one with MG1
 * active and the timer at 15.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroShowsAndTheTieStartsDayOne()
    {
        Assert.Contains("Intro: Intro", Play.Fresh("wait 0.1"));

        Play.Commands("hover Krawatte", "click", "wait 0.1");

        // Reads the current screen, because Commands returns everything printed along the way,
        // which could still include the intro.
        string screen = Play.player.Screen();
        Assert.DoesNotContain("Intro: Intro", screen);
        Assert.Contains("Timer: 15", screen);
        Assert.True(Play.Gm.MG1.activeInHierarchy);
        Assert.Equal(1, Play.Gm.loopCount);
    }
}
