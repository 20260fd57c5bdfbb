/*
 * Checks the mail desktop game. Mails spawn on free slots at a pace set by the phase, and the
 * answer buttons score once per mail and free its slot. The Shutdown password solves the game.
 * Time-up freezes the mails and shows a scoreboard. Hint mails arrive at seconds that depend on
 * the day. Most tests open MG2 on a given day with Play.MiniGame and read the game's public lists
 * and counters directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGame2Tests
{
    private static string Child(GameObject mail, string name)
    {
        // FindChild searches only direct children, so the named text must sit on the mail's first
        // level; a missing name returns null and the GetComponent call throws.
        return mail.transform.FindChild(name).GetComponent<Text>().text;
    }

    [Fact]
    public void MailsSpawnOnFreeSlotsAtThePhasesPace()
    {
        MiniGame2 mg2 = Play.MiniGame<MiniGame2>("MG2", 1);

        GameObject mail = Assert.Single(mg2.mails);
        Assert.Equal(1, mg2.curPhase);
        Assert.Contains(Child(mail, "TextMailTitle"), mg2.mailTitels);
        Assert.Contains(Child(mail, "TextMailContent"), new[] { "Dear colleague,\nthe meeting moved.", "Please pay\nby Friday.", "Do not forget\nthe report." });
        string sender = Child(mail, "TextMailSender");
        Assert.Contains(sender, mg2.mailSenders);
        Assert.Matches("^" + sender.ToLower().Replace(" ", "") + "@(office|mail)\\.example$", Child(mail, "FromText"));
        // spawnsPos uses z as an occupied flag: the slot holding a mail has z = 1, so the mail's x
        // and y together with z 1 must be in the list.
        Assert.Contains(new Vector3(mail.transform.localPosition.x, mail.transform.localPosition.y, 1), mg2.spawnsPos);

        // Phase 1 (30 to 20 s left) holds at most p1MaxWindows + 1 mails, phase 3 (10 s or less) more.
        Play.Commands("wait 9.5");
        Assert.Equal(1, mg2.curPhase);
        Assert.Equal(2, mg2.mails.Count);
        // After 24.5 s the game is in phase 3, with four mails, each on its own slot, and exactly
        // four slots marked taken.
        Play.Commands("wait 15");
        Assert.Equal(3, mg2.curPhase);
        Assert.Equal(4, mg2.mails.Count);
        Assert.Equal(4, mg2.mails.Select(m => m.transform.localPosition).Distinct().Count());
        Assert.Equal(4, mg2.spawnsPos.Count(s => s.z == 1));
    }

    [Fact]
    public void AnswersScoreOnceAndFreeTheSlot()
    {
        MiniGame2 mg2 = Play.MiniGame<MiniGame2>("MG2", 1);
        GameObject mail = mg2.mails[0];

        // Polite answers the first mail: its Answer child's text is printed and 10 points are
        // scored.
        string answered = Play.Commands("press Polite");

        Assert.Contains("Answer: " + Child(mail, "Answer"), answered);
        Assert.Contains("Score: 10", answered);
        // The answered mail's buttons no longer respond, so a second press finds no active Polite
        // button and scoreCounter stays 1.
        Assert.Contains("no active button Polite", Play.Commands("press Polite", "press Very Polite"));
        Assert.Equal(1, mg2.scoreCounter);
        // Destroy detaches the mail from the hierarchy and the scene's roots, so 1.1 s later
        // neither the list nor a tag search finds it.
        Play.Commands("wait 1.1");
        Assert.Empty(mg2.mails);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mail"));
        Assert.All(mg2.spawnsPos, s => Assert.Equal(0, s.z));

        // Very Polite adds 20, making 30 in all.
        Play.Commands("wait 5", "press Very Polite", "wait 1.1");
        Assert.Equal(30, mg2.scorePoints);
        Play.Commands("wait 5");
        int open = mg2.mails.Count;
        // Close removes a mail without scoring or counting it.
        Play.Commands("press Close");
        Assert.Equal(open - 1, mg2.mails.Count);
        Assert.Equal(30, mg2.scorePoints);
        Assert.Equal(2, mg2.scoreCounter);
    }

    [Fact]
    public void PasswordShutsTheDesktopDown()
    {
        MiniGame2 mg2 = Play.MiniGame<MiniGame2>("MG2", 1);

        Play.Commands("press Shutdown", "type escape", "press OK");
        Text password = Play.Find<Text>("Password");
        Assert.Equal("WRONG PASSWORD!", password.text);
        Assert.Equal(Color.red, password.color);
        Play.Commands("wait 2");
        Assert.Equal(string.Empty, password.text);
        // The timer has not moved during the two seconds the entry was open.
        Assert.Equal(30, mg2.timeLimit);

        // The open mail's Close comes first on screen, the entry's second.
        Play.Commands("press Close 2", "wait 1.1");
        Assert.Single(mg2.mails);
        Assert.False(Play.Find("PasswordUI").activeSelf);
        Assert.Equal(29, mg2.timeLimit);

        Play.Commands("press Shutdown", "type escapeyourloop", "press OK");
        Assert.Equal("CORRECT!", password.text);
        Assert.Equal(Color.green, password.color);
        // After CORRECT, the entry's Close is no longer active.
        Assert.Contains("no active button Close 2", Play.Commands("press Close 2"));
        Play.Commands("wait 1.1");
        // 1.1 s later the desktop and its UI are gone and the mails are disabled; solving waits
        // one more second, and then MG3 replaces MG2.
        foreach (string name in new[] { "Desktop", "Shutdown", "ScorePointsText", "TimerBG", "Clock", "PasswordUI" })
        {
            Assert.False(Play.Find(name).activeInHierarchy, name);
        }
        Assert.All(mg2.mails, m => Assert.False(m.activeSelf));
        Assert.True(Play.Find("DesktopOff").activeSelf);
        Assert.False(Play.Gm.mg2Solved);
        Play.Commands("wait 1");
        Assert.True(Play.Gm.mg2Solved);
        Assert.True(Play.Gm.MG3.activeSelf);
        Assert.False(Play.Gm.MG2.activeSelf);
    }

    [Theory]
    [InlineData("Escape_Your_Loop")]
    [InlineData("escape your LOOP")]
    public void PasswordTakesTheOtherSpellingsInAnyCase(string typed)
    {
        Play.MiniGame<MiniGame2>("MG2", 1);

        Play.Commands("press Shutdown", "type " + typed, "press OK");

        Assert.Equal("CORRECT!", Play.Find<Text>("Password").text);
    }

    [Fact]
    public void TimeUpDisablesMailsAndShowsTheScoreboard()
    {
        MiniGame2 mg2 = Play.MiniGame<MiniGame2>("MG2", 1);
        // One Very Polite scores 20, and 31 s runs the 30 s clock out.
        Play.Commands("press Very Polite", "wait 31");

        Assert.NotEmpty(mg2.mails);
        // Mails still open stay in the list, but their answer buttons are no longer interactable.
        Assert.All(mg2.mails, m => Assert.False(m.transform.FindChild("Polite").GetComponent<Button>().interactable));
        Assert.Contains("Points: 20\nAnswered: 1\nRecord: 20\n", Play.player.Screen());
        Assert.Equal(20, Play.Gm.highscoreM2_ScorePoints);
        // A click right away is ignored; after a second the click passes on to MG3.
        Play.Commands("click");
        Assert.False(Play.Gm.MG3.activeSelf);
        Play.Commands("wait 1", "click");
        Assert.True(Play.Gm.MG3.activeSelf);

        // The next day's scoreboard shows the record it did not beat.
        Play.Gm.ChangePhase("MG2");
        Play.Commands("wait 31");
        Assert.Contains("Points: 0\nAnswered: 0\nRecord: 20\n", Play.player.Screen());
    }

    /// <summary>
    /// Steps the game a tenth of a second at a time and records the timer's value whenever the
    /// number of active titles equal to hintTitle rises. The loop ends only once timeLimit has
    /// fallen to 0.
    /// </summary>
    private static List<string> HintTimes(MiniGame2 mg2)
    {
        List<string> times = new List<string>();
        int hints = 0;
        while (mg2.timeLimit > 0)
        {
            Play.Commands("wait 0.1");
            // Counts the hint titles rather than the mails, so two hints open at once count as
            // two, and only a rise counts as a new hint.
            int now = Player.InScene().Count(go => go.activeInHierarchy && go.name == "TextMailTitle" && go.GetComponent<Text>().text == mg2.hintTitle);
            if (now > hints)
            {
                times.Add(mg2.timeLimit.ToString());
            }
            hints = now;
        }
        return times;
    }

    [Fact]
    public void HintMailsComeAtTheListedSecondsByDay()
    {
        // Each call opens a new game on the given day.
        Assert.Empty(HintTimes(Play.MiniGame<MiniGame2>("MG2", 1)));
        Assert.Equal(new[] { "15" }, HintTimes(Play.MiniGame<MiniGame2>("MG2", 2)));
        Assert.Equal(new[] { "20", "10" }, HintTimes(Play.MiniGame<MiniGame2>("MG2", 3)));
        Assert.Equal(new[] { "25", "20", "15", "10", "5" }, HintTimes(Play.MiniGame<MiniGame2>("MG2", 4)));

        // On day 5, every mail present after 20 s is from Sys Admin at the it.example address.
        MiniGame2 mg2 = Play.MiniGame<MiniGame2>("MG2", 5);
        Play.Commands("wait 20");
        Assert.Equal(3, mg2.mails.Count);
        Assert.All(mg2.mails, m => Assert.Equal("Sys Admin", Child(m, "TextMailSender")));
        Assert.All(mg2.mails, m => Assert.Equal("sysadmin@it.example", Child(m, "FromText")));
    }
}
