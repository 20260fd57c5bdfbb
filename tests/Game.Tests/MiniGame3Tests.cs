/*
 * Checks the football TV game. In each goal round the player must press the button of the scoring
 * side, and the combo, points and tally follow from that. P switches the TV off to solve the game.
 * Time-up brings its scoreboard. The wanderers turn within their boxes, and the goal objects flag
 * the goal the ball reaches. AwaitGoal steps the game in 0.02 s frames until the ball is flying
 * and within 0.1 of its goal, or the scoreboard is up, and the tests act at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGame3Tests
{
    /// <summary>
    /// Plays until the ball has reached the goal of the next round, or time is up.
    /// </summary>
    private static FootballBall AwaitGoal(MiniGame3 mg3)
    {
        FootballBall ball = mg3.ball.GetComponent<FootballBall>();
        // The loop stops at whichever comes first: the scoreboard is shown because time is up, or
        // the ball is flying to its goal and is closer than 0.1 to goalPos.
        while (!mg3.uiScoreboard.activeSelf && (!ball.flyToGoal || Vector2.Distance(ball.transform.position, ball.goalPos) >= 0.1f))
        {
            Play.Commands("wait 0.02");
        }
        return ball;
    }

    private static bool Shown(MiniGame3 mg3, string hand)
    {
        // FindChild searches only the direct children of hands, and activeSelf ignores the
        // parents' own state.
        return mg3.hands.transform.FindChild(hand).gameObject.activeSelf;
    }

    private static string Bg(MiniGame3 mg3)
    {
        return mg3.transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void GoalRoundsScoreTheRightButtonAndCountTheTally()
    {
        Play.Fresh();
        Play.Gm.ChangePhase("MG3");
        // The first click starts the match with the start sound.
        Assert.Contains("sound: mg3fx_start", Play.Commands("wait 1.1", "click", "wait 0.02"));
        MiniGame3 mg3 = Play.Find<MiniGame3>("MiniGame3");
        Vector3 agent = mg3.agents[0].transform.position;
        // The agents hold still for the first second after the start and have moved by 1.1 s.
        Play.Commands("wait 0.9");
        Assert.Equal(agent, mg3.agents[0].transform.position);
        Play.Commands("wait 0.2");
        Assert.NotEqual(agent, mg3.agents[0].transform.position);

        FootballBall ball = AwaitGoal(mg3);
        // A goal on the negative-x side is red's, answered with a left click; blue's is answered
        // with a right click.
        bool red = ball.goalPos.x < 0;
        Assert.Contains(red ? "RedGoal: RedGoal" : "BlueGoal: BlueGoal", Play.Commands(red ? "click" : "rclick"));
        // A correct answer scores 10 and starts a combo of 1.
        Assert.Equal(10, mg3.scorePoints);
        Assert.Equal(1, mg3.comboCount);
        // The hand shows mid at 0.1 s; by 0.3 s it shows the goal hand if red scored, or the booh
        // hand if blue did.
        Play.Commands("wait 0.1");
        Assert.True(Shown(mg3, "Hand-left-mid"));
        Play.Commands("wait 0.2");
        Assert.Equal(red, Shown(mg3, "Hand-left-goal"));
        Assert.Equal(!red, Shown(mg3, "Hand-left-booh"));
        // Waits until the tally has counted the goal, then checks the score text, the hand and the
        // reset positions.
        while (mg3.scoreTR + mg3.scoreTB == 0)
        {
            Play.Commands("wait 0.02");
        }
        Assert.Contains(red ? "Text: 1 : 0" : "Text: 0 : 1", Play.player.Screen());
        Assert.True(Shown(mg3, "Hand-left-normal"));
        // Put back in place; the ball has wandered one frame since.
        Assert.InRange(Vector2.Distance(ball.transform.position, new Vector2(0, 0.5f)), 0, 0.06f);
        // Agent 0 is put back at (-1, -1).
        Assert.InRange(Vector2.Distance(mg3.agents[0].transform.position, new Vector2(-1, -1)), 0, 0.06f);
        Assert.False(ball.flyToGoal);

        ball = AwaitGoal(mg3);
        red = ball.goalPos.x < 0;
        // The wrong button this time takes 5 points off (10 to 5) and resets the combo, while the
        // longest combo stays 1 and the tally still counts the goal.
        Play.Commands(red ? "rclick" : "click", "wait 1");
        Assert.Equal(5, mg3.scorePoints);
        Assert.Equal(0, mg3.comboCount);
        Assert.Equal(1, mg3.longestComboCount);
        Assert.Equal(2, mg3.scoreTR + mg3.scoreTB);
    }

    [Fact]
    public void KeyPSwitchesTheTvOffAndSolves()
    {
        MiniGame3 mg3 = Play.MiniGame<MiniGame3>("MG3", 1);

        // P turns the TV and the in-game UI off at once; solving follows a second later with the
        // Day 2 banner.
        Play.Commands("key P");

        Assert.False(mg3.tv.activeSelf);
        Assert.False(mg3.uiIngame.activeSelf);
        Assert.Equal("tvOff", Bg(mg3));
        Assert.False(Play.Gm.mg3Solved);
        Assert.Contains("Text: Day 2", Play.Commands("wait 1"));
        Assert.True(Play.Gm.mg3Solved);
        Assert.False(Play.Gm.MG3.activeSelf);

        // On day 3 the background is the hint variant, and P switches it to the hint's off
        // picture.
        mg3 = Play.MiniGame<MiniGame3>("MG3", 3);
        Assert.Equal("tvOnHint", Bg(mg3));
        Play.Commands("key P");
        Assert.Equal("tvOffHint", Bg(mg3));
    }

    [Fact]
    public void TimeUpStopsPlayAndShowsTheScoreboard()
    {
        MiniGame3 mg3 = Play.MiniGame<MiniGame3>("MG3", 1);
        // The scoreboard is expected to show the new points as the record, so the preset 40 must
        // be beaten.
        Play.Gm.highscoreM3_ScorePoints = 40;
        // Answers every round correctly until time is up.
        while (!mg3.uiScoreboard.activeSelf)
        {
            FootballBall ball = AwaitGoal(mg3);
            Play.Commands(ball.goalPos.x < 0 ? "click" : "rclick", "wait 0.5");
        }

        Assert.True(mg3.ball.GetComponent<FootballBall>().over);
        Assert.All(mg3.agents, a => Assert.True(a.GetComponent<FootballAgent>().goalHappens));
        string points = mg3.scorePoints.ToString();
        Assert.Contains("Points: " + points + "\nLongestCombo: " + mg3.longestComboCount + "\nRecord: " + points + "\n", Play.player.Screen());
        Assert.True(mg3.longestComboCount > 4);
        // A click right away is ignored; a second later the click passes on, and since MG3 comes
        // last, the Day 2 banner follows.
        Play.Commands("click");
        Assert.True(Play.Gm.MG3.activeSelf);
        Assert.Contains("Text: Day 2", Play.Commands("wait 1", "click"));
        Assert.False(Play.Gm.MG3.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AgentsAndBallWanderInTheirBoxAndTurnEverySecondOrSo(bool trackBall)
    {
        // Game time passes first: the wanderers' own clock, not the game's, times their turns.
        Play.Fresh("wait 20");
        Play.Gm.ChangePhase("MG3");
        Play.Commands("wait 1.1", "click", "wait 1");
        MiniGame3 mg3 = Play.Find<MiniGame3>("MiniGame3");
        FootballAgent agent = mg3.agents[0].GetComponent<FootballAgent>();
        // Boxes of 100 on each side keep walls from turning agent 0 and the ball, so only their
        // timed turns change direction; agent 1 keeps its box and must stay inside it.
        agent.minX = agent.minY = -100;
        agent.maxX = agent.maxY = 100;
        FootballBall ball = mg3.ball.GetComponent<FootballBall>();
        ball.minX = ball.minY = -100;
        ball.maxX = ball.maxY = 100;
        Transform tracked = trackBall ? ball.transform : agent.transform;
        FootballAgent boxed = mg3.agents[1].GetComponent<FootballAgent>();

        List<int> turns = new List<int>();
        Vector3 last = tracked.position;
        Vector3 step = Vector3.zero;
        int moving = 0;
        // 500 frames of 0.02 s; every moving frame is counted, and a turn is any frame whose step
        // differs from the previous one by more than 0.0001.
        for (int frame = 0; frame < 500; frame++)
        {
            Play.Commands("wait 0.02");
            Vector3 now = tracked.position;
            Vector3 next = new Vector3(now.x - last.x, now.y - last.y, 0);
            last = now;
            // Standing still during a goal, the ball's flight to it, or being put back at the
            // round's end, is no turn.
            if (next.x == 0 && next.y == 0 || Vector2.Distance(next, Vector2.zero) > 0.06f || trackBall && ball.flyToGoal)
            {
                continue;
            }
            moving++;
            if (Vector2.Distance(next, step) > 0.0001f)
            {
                turns.Add(moving);
            }
            step = next;
            Assert.InRange(boxed.transform.position.x, boxed.minX, boxed.maxX);
            Assert.InRange(boxed.transform.position.y, boxed.minY, boxed.maxY);
        }

        // The gaps are checked from the third turn on because step starts at zero, which makes the
        // first moving frame count as a turn; 25 to 76 frames is 0.5 to 1.52 s.
        Assert.True(turns.Count > 4, string.Join(" ", turns));
        for (int i = 2; i < turns.Count; i++)
        {
            Assert.InRange(turns[i] - turns[i - 1], 25, 76);
        }
    }

    [Fact]
    public void TheBallReachingAGoalSetsItsGoal()
    {
        // When the ball nears its goal, that side's FootballGoal flag is set and the other side's
        // is not.
        MiniGame3 mg3 = Play.MiniGame<MiniGame3>("MG3", 1);
        FootballBall ball = AwaitGoal(mg3);
        bool red = ball.goalPos.x < 0;

        Assert.Equal(red, mg3.goalRed.GetComponent<FootballGoal>().goal);
        Assert.Equal(!red, mg3.goalBlue.GetComponent<FootballGoal>().goal);
    }
}
