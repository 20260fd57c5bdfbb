/*
 * Drives single components through Play's text commands and checks what they print or leave in
 * their fields. Each test first starts a fresh game or day one, then sends commands such as click,
 * wait, key or hover. It reads the results either from the output the commands return or from
 * components fetched by object name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    [Fact]
    public void SoundEffectsPlayWhenTheSourceIsIdle()
    {
        Play.DayOne();
        Assert.Contains("sound: mg1fx_spoon at volume 0.8", Play.Commands("click", "wait 0.1"));
        SoundMaster sm = Play.Find<SoundMaster>("SoundMaster");

        // Console output is redirected only around the two PlayFX calls, so the writer captures
        // just what they print; the original writer is put back before asserting.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        sm.mg1fxVol_puk = 0.3f;
        // The first call is expected to start the puk clip at the volume just set; the second
        // names an effect that is expected to print a fehler line and leave the puk clip playing.
        sm.PlayFX("mg1Puk");
        sm.PlayFX("mg2Klick");
        Console.SetOut(console);

        Assert.Equal("fehler in mg2Klick" + Environment.NewLine, printed.ToString());
        Assert.Same(sm.mg1fx_puk, sm.source.clip);
        Assert.Equal(0.3f, sm.source.volume);
        Assert.True(sm.source.isPlaying);
        // After 0.3 s more of game time the clip is expected to have ended, so the source is idle
        // again.
        Play.Commands("wait 0.3");
        Assert.False(sm.source.isPlaying);
    }

    [Fact]
    public void KeyFTogglesTheFrameRate()
    {
        Play.Fresh();

        // After F the readout stays blank through 0.28 s and shows 50.0 once 0.32 s have passed; a
        // second F blanks it again.
        Assert.Contains("FPS: \n", Play.Commands("key F", "wait 0.28"));
        Assert.Contains("FPS: 50.0\n", Play.Commands("wait 0.04"));
        Assert.Contains("FPS: \n", Play.Commands("key F"));
    }

    [Fact]
    public void CursorFollowsTheMouse()
    {
        Play.Fresh("mouse 100 200");

        // The cursor sits at the mouse offset by (+8, -8): mouse (100, 200) gives (108, 192).
        Assert.Equal(new Vector3(108, 192, 0), Play.Find("Cursor").transform.position);
    }

    [Fact]
    public void DepthSortsByHeight()
    {
        MiniGame3 mg3 = Play.MiniGame<MiniGame3>("MG3", 1);
        Play.Commands("wait 2");

        foreach (GameObject agent in mg3.agents)
        {
            // Sorting order is minus the y position in hundredths, rounded: y = 1.234 gives -123.
            Assert.Equal(-Mathf.RoundToInt(agent.transform.position.y * 100), agent.GetComponent<SpriteRenderer>().sortingOrder);
        }
        // The shadow sorts as if it stood 0.2 below the ball.
        Assert.Equal(-Mathf.RoundToInt((mg3.ball.transform.position.y - 0.2f) * 100), Play.Find<SpriteRenderer>("Shadow").sortingOrder);
        // The sofa keeps a fixed order of 300, and its Depth component is disabled.
        Assert.Equal(300, Play.Find<SpriteRenderer>("Sofa").sortingOrder);
        Assert.False(Play.Find<Depth>("Sofa").enabled);
    }

    [Fact]
    public void HoverSwitchesTheSprite()
    {
        Assert.Contains("sprite selected", Play.Fresh("hover Krawatte", "show Krawatte"));
        // A bare hover names no object and is expected to put the sprite back to notSelected.
        Assert.Contains("sprite notSelected", Play.Commands("hover", "show Krawatte"));
    }

    [Fact]
    public void LeftControlBreaksNothingInThePlayer()
    {
        Play.DayOne();

        // Debug.Break does nothing in the player, so 1.1 s after LeftControl the timer has still
        // counted down to 14.
        Assert.Contains("Timer: 14", Play.Commands("key LeftControl", "wait 1.1"));
    }
}
