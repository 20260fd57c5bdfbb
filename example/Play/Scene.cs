/*
 * Builds in code the whole scene that Player runs: GameObject.scene is cleared, then objects are
 * created and their fields set directly, as the inspector would. The helpers stack on one another.
 * Make parents an object and sets its active state, Label adds a Text, ButtonFor adds a Text and a
 * Button, Picture adds a SpriteRenderer with a Blank sprite at a local position, and Selectable
 * and Wanderer add a script to a Picture. The Intro, DayCounter, minigame, Ending and Fin objects
 * start inactive, so their scripts get no Start from Player until something activates them.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code, in place of the Unity scene, every object that the scripts look up or are
/// handed, with plain inspector values. Art and sound are blank placeholders named after their
/// field; a screen that is only a picture gets a Text with its name.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Clearing first lets a new Player start from an empty scene instead of adding to objects
        // left by an earlier one.
        GameObject.scene.Clear();

        SoundMaster sm = Make("SoundMaster", null).AddComponent<SoundMaster>();
        // The source sits on the same object as SoundMaster.
        sm.source = sm.gameObject.AddComponent<AudioSource>();
        // Every public field of type AudioClip gets a blank clip named after the field and 0.2 s
        // long, which AudioSource counts as playing for 10 frames of 0.02 s. Every public float
        // field, whatever its name, is set to 0.8. Fields of other types keep their values.
        foreach (FieldInfo field in typeof(SoundMaster).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(sm, new AudioClip { name = field.Name, length = 0.2f });
            }
            else if (field.FieldType == typeof(float))
            {
                field.SetValue(sm, 0.8f);
            }
        }

        GameManager gm = Make("GameManager", null).AddComponent<GameManager>();
        gm.showDayCountTime = 2;
        // Label returns the GameObject, so Intro is added to the inactive "Intro" object, whose
        // text is its own name.
        gm.Intro = Label("Intro", null, "Intro", false);
        gm.Intro.AddComponent<Intro>();
        // Selectable's result is not kept here; the Krawatte object under Intro gets gm as its
        // reference.
        Selectable("Krawatte", gm.Intro, gm);
        // DayCounter starts inactive, with one empty Text child named "Text".
        gm.dayCounter = Make("DayCounter", null, false);
        Label("Text", gm.dayCounter, string.Empty);

        gm.MG1 = BuildMiniGame1();
        gm.MG2 = BuildMiniGame2();
        gm.MG3 = BuildMiniGame3();

        gm.Ending = Label("Ending", null, "Ending", false);
        Ending ending = gm.Ending.AddComponent<Ending>();
        ending.endPos = new Vector2(0, 0);
        ending.moveSpeed = 5;
        // Ending starts at local (0, -5, 0), away from its endPos of (0, 0).
        gm.Ending.transform.localPosition = new Vector3(0, -5, 0);
        // Selectable returns the SelectKraw, so ending can be set on it inline.
        Selectable("Krawatte_1x", gm.Ending, gm).ending = true;
        SelectKraw pokal = Selectable("Pokal", gm.Ending, gm);
        pokal.ending = true;
        pokal.pokal = true;
        // pBG is a Picture under Ending whose blank sprite is then replaced by pokal's
        // notSelected, so the renderer and the field share one Sprite instance.
        pokal.pBG = Picture("PokalBG", gm.Ending, Vector3.zero);
        pokal.pBG.GetComponent<SpriteRenderer>().sprite = pokal.notSelected;
        pokal.pScaleSelected = new Vector2(1.2f, 1.2f);
        pokal.pScaleNotSelected = new Vector2(1, 1);
        gm.Fin = Label("Fin", null, "Fin", false);

        // The FPS label starts with empty text.
        Label("FPS", null, string.Empty).AddComponent<FPSView>();
        // Cursor is an active Picture at the origin, with diff (8, -8).
        Picture("Cursor", null, Vector3.zero).AddComponent<CursorScript>().diff = new Vector2(8, -8);
    }

    private static GameObject BuildMiniGame1()
    {
        // Each minigame root is made inactive and returned to Build, which stores it in
        // GameManager.
        GameObject go = Make("MiniGame1", null, false);
        MiniGame1 mg1 = go.AddComponent<MiniGame1>();
        mg1.timeLimit = 15;
        mg1.startPos = new Vector3(0, -1, 0);
        mg1.endPos = new Vector3(0, 1, 0);
        mg1.spoonSpeed = 20;
        mg1.startPuksTime = 3;
        mg1.pukTransformDuration = 6;
        mg1.showSolvedTime = 1;
        mg1.waitAfterSolvedTime = 1;
        mg1.waitBeforeCountinueTime = 1;
        mg1.showGuideWait = 1;
        mg1.solvedAsLastTime = 1;

        // UI holds Ingame, whose Timer, Clicks and Instruction labels are active. Scoreboard,
        // Guide and SolvedContinue start inactive and stay off the screen until they are switched
        // on.
        mg1.ui = Make("UI", go);
        mg1.uiIngame = Make("Ingame", mg1.ui);
        mg1.timerText = Label("Timer", mg1.uiIngame, string.Empty);
        mg1.cpsGes = Label("Clicks", mg1.uiIngame, "0");
        mg1.introstruction = Label("Instruction", mg1.uiIngame, "Instruction");
        mg1.scoreBoard = Make("Scoreboard", mg1.ui, false);
        Label("Feed", mg1.scoreBoard, "Feed");
        mg1.scoreCPGes = Label("TotalClicks", mg1.scoreBoard, string.Empty);
        mg1.scoreCPGesHS = Label("Record", mg1.scoreBoard, string.Empty);
        mg1.cps = Label("ClicksPerSecond", mg1.scoreBoard, string.Empty);
        mg1.guide = Label("Guide", mg1.ui, "Guide", false);
        mg1.solvedContinue = Label("SolvedContinue", mg1.ui, "SolvedContinue", false);

        // Spoon is placed at startPos, (0, -1, 0) relative to MiniGame1.
        mg1.spoon = Picture("Spoon", go, mg1.startPos);
        // The four spoons entries are sprites only, named spoons0 to spoons3, not objects.
        for (int i = 0; i < 4; i++)
        {
            mg1.spoons.Add(Blank("spoons" + i));
        }
        mg1.heart = Picture("Heart", go, new Vector3(3, 0, 0));
        // The chained assignment makes heartuh1 and the heart's renderer hold the same Sprite.
        mg1.heartuh1 = mg1.heart.GetComponent<SpriteRenderer>().sprite = Blank("heartuh1");
        mg1.heartuh2 = Blank("heartuh2");
        mg1.heartuh3 = Blank("heartuh3");
        mg1.hearthappy = Blank("hearthappy");
        mg1.cerals = Make("Cereals", go);
        for (int i = 0; i < 5; i++)
        {
            // Five cereals form a row at y -2: i from 0 to 4 gives x from -2 to 2, so Cerial0 sits
            // at (-2, -2, 0). Each cereal gets its own Animator.
            GameObject cereal = Picture("Cerial" + i, mg1.cerals, new Vector3(i - 2, -2, 0));
            cereal.AddComponent<Animator>();
            mg1.ceralsList.Add(cereal);
        }
        return go;
    }

    private static GameObject BuildMiniGame2()
    {
        GameObject go = Make("MiniGame2", null, false);
        MiniGame2 mg2 = go.AddComponent<MiniGame2>();
        mg2.timeLimit = 30;
        mg2.p1MaxWindows = 1;
        mg2.p1SpawnTime = new Vector2(3, 5);
        mg2.p2StartCount = 20;
        mg2.p2MaxWindows = 2;
        mg2.p2SpawnTime = new Vector2(2, 3);
        mg2.p3StartCount = 10;
        mg2.p3MaxWindows = 3;
        mg2.p3SpawnTime = new Vector2(1, 2);
        mg2.showPasswordWrongTime = 1;
        mg2.showPasswordRightTime = 1;
        mg2.showShutdownTime = 1;
        mg2.waitBeforeCountinueTime = 1;
        mg2.showGuideWait = 1;
        mg2.solvedAsLastTime = 1;
        // Six spawn points lie on a 3 by 2 grid. i % 3 * 200 - 200 gives x of -200, 0 or 200, and
        // the integer division i / 3 gives y of -100 for i 0 to 2 and 100 for i 3 to 5, so i = 4
        // lands at (0, 100, 0).
        for (int i = 0; i < 6; i++)
        {
            mg2.spawnsPos.Add(new Vector3(i % 3 * 200 - 200, i / 3 * 200 - 100, 0));
        }
        mg2.mailTitels.AddRange(new[] { "Meeting", "Invoice", "Reminder" });
        // The doubled backslash leaves a backslash followed by n in each string, not a line break.
        mg2.mailContents.AddRange(new[] { "Dear colleague,\\nthe meeting moved.", "Please pay\\nby Friday.", "Do not forget\\nthe report." });
        mg2.mailPhrases.AddRange(new[] { "Kind regards", "Best wishes" });
        mg2.mailSenders.AddRange(new[] { "Jo Doe", "Max Mustermann" });
        mg2.mailDomains.AddRange(new[] { "office.example", "mail.example" });
        mg2.mailAnswers.AddRange(new[] { "Ok.", "Noted." });
        mg2.mailAnswersVery.AddRange(new[] { "Thank you so much!", "With the greatest pleasure!" });
        mg2.hintTitle = "Admin";
        mg2.hintContent = "Your new password:\\nescape your loop";
        mg2.hintPhrase = "IT";
        mg2.hintSender = "Sys Admin";
        mg2.hintDomain = "it.example";
        mg2.hintAnswer = "Thanks.";
        mg2.hintAnswerVery = "Thank you very much!";

        mg2.ui = Make("UI", go);
        mg2.uiIngame = Make("Ingame", mg2.ui);
        // Desktop is a Picture inside a bare BG object, and the Timer label below sits inside a
        // bare TimerBG.
        Picture("Desktop", Make("BG", mg2.uiIngame), Vector3.zero);
        mg2.timeLimitText = Label("Timer", Make("TimerBG", mg2.uiIngame), string.Empty);
        Label("ScorePointsText", mg2.uiIngame, "Points");
        mg2.scoreText = Label("Score", mg2.uiIngame, "0");
        mg2.time = Label("Clock", mg2.uiIngame, string.Empty);
        // Press finds this button by its name "Shutdown" and runs OpenPasswordEntry on MiniGame2.
        ButtonFor("Shutdown", mg2.uiIngame);
        mg2.uiScoreboard = Make("Scoreboard", mg2.ui, false);
        mg2.scoreMail = Label("Points", mg2.uiScoreboard, string.Empty);
        mg2.scoreMailGes = Label("Answered", mg2.uiScoreboard, string.Empty);
        mg2.scoreMailHS = Label("Record", mg2.uiScoreboard, string.Empty);
        // The password dialog starts inactive, so the type command finds no InputField until the
        // dialog is shown. The InputField's textComponent is the Text on the Password label.
        mg2.passwordUI = Make("PasswordUI", mg2.ui, false);
        mg2.passwordInput = Make("PasswordInput", mg2.passwordUI);
        mg2.passwordInput.AddComponent<InputField>().textComponent = Label("Password", mg2.passwordInput, string.Empty).GetComponent<Text>();
        // Two kinds of Close exist: this one and one in the mail object. Press tells them apart by
        // whether the button's parent holds a Mail.
        ButtonFor("Close", mg2.passwordUI);
        ButtonFor("OK", mg2.passwordUI);
        mg2.guide = Label("Guide", mg2.ui, "Guide", false);
        mg2.fired = Label("Fired", mg2.ui, "Fired", false);
        mg2.solvedContinue = Label("SolvedContinue", mg2.ui, "SolvedContinue", false);
        // DesktopOn is an active Picture; DesktopOff is an inactive label.
        mg2.desktopOn = Picture("DesktopOn", mg2.ui, Vector3.zero);
        mg2.desktopOff = Label("DesktopOff", mg2.ui, "DesktopOff", false);

        // The prefab stays out of the scene; the game copies it for each mail.
        mg2.mailPrefab = Make("Mail", null);
        // The prefab was made as a root, and InScene walks only GameObject.scene, so after this
        // removal the template's own buttons cannot be pressed.
        GameObject.scene.Remove(mg2.mailPrefab);
        mg2.mailPrefab.tag = "Mail";
        Mail mail = mg2.mailPrefab.AddComponent<Mail>();
        mail.scorePoints = 10;
        mail.scorePointsVery = 20;
        mail.showAnswerTime = 1;
        // The five text labels start empty, while Answer and AnswerVery start inactive.
        foreach (string text in new[] { "TextMailTitle", "FromText", "TextMailSender", "TextMailContent", "TextMailPhrase" })
        {
            Label(text, mg2.mailPrefab, string.Empty);
        }
        Label("Answer", mg2.mailPrefab, string.Empty, false);
        Label("AnswerVery", mg2.mailPrefab, string.Empty, false);
        // These buttons must stay direct children of the object holding Mail, because Press reads
        // transform.parent.GetComponent<Mail>() to run Answer(false), Answer(true) or Close.
        ButtonFor("Polite", mg2.mailPrefab);
        ButtonFor("Very Polite", mg2.mailPrefab);
        ButtonFor("Close", mg2.mailPrefab);
        return go;
    }

    private static GameObject BuildMiniGame3()
    {
        GameObject go = Make("MiniGame3", null, false);
        MiniGame3 mg3 = go.AddComponent<MiniGame3>();
        mg3.timeLimit = 30;
        mg3.p2StartCount = 20;
        mg3.p3StartCount = 10;
        mg3.phase1TimeInterval = new Vector2(3, 4);
        mg3.phase2TimeInterval = new Vector2(2, 3);
        mg3.phase3TimeInterval = new Vector2(1, 2);
        mg3.afterRoundWait = 2;
        mg3.plusForRightPress = 10;
        mg3.minusForWrongPress = 5;
        mg3.waitBeforeStart = 1;
        mg3.waitAfterSolveTime = 1;
        mg3.aniPhase1Time = 0.2f;
        mg3.aniPhase2Time = 0.2f;
        mg3.aniPhase3Time = 0.2f;
        mg3.waitBeforeCountinueTime = 1;
        mg3.showGuideWait = 1;
        mg3.solvedAsLastTime = 1;
        // Four blank sprites, kept as fields and not placed on any object.
        mg3.tvOff = Blank("tvOff");
        mg3.tvOnHint = Blank("tvOnHint");
        mg3.tvOffHint = Blank("tvOffHint");
        mg3.tvSolved = Blank("tvSolved");

        Picture("BG", go, Vector3.zero);
        // Sofa sits at (0, -3, 0) and gets a Depth marked nonMoveable.
        Picture("Sofa", go, new Vector3(0, -3, 0)).AddComponent<Depth>().nonMoveable = true;
        // Unlike in the other minigames, the UI sits under TV, while Guide and SolvedContinue hang
        // directly off the MiniGame3 root.
        mg3.tv = Make("TV", go);
        mg3.ui = Make("UI", mg3.tv);
        mg3.uiIngame = Make("Ingame", mg3.ui);
        mg3.timerText = Label("Timer", mg3.uiIngame, string.Empty);
        mg3.scorePointsText = Label("Points", mg3.uiIngame, "0");
        mg3.score = Make("Score", mg3.uiIngame);
        // The Score object carries its text on a child named "Text", starting at "0 : 0".
        Label("Text", mg3.score, "0 : 0");
        mg3.scoreTRed = Label("RedGoal", mg3.uiIngame, "RedGoal", false);
        mg3.scoreTBlue = Label("BlueGoal", mg3.uiIngame, "BlueGoal", false);
        mg3.uiScoreboard = Make("Scoreboard", mg3.ui, false);
        mg3.sbScore = Label("Points", mg3.uiScoreboard, string.Empty);
        mg3.sbCombo = Label("LongestCombo", mg3.uiScoreboard, string.Empty);
        mg3.sbScoreHS = Label("Record", mg3.uiScoreboard, string.Empty);
        mg3.guide = Label("Guide", go, "Guide", false);
        mg3.solvedContinue = Label("SolvedContinue", go, "SolvedContinue", false);
        // Picture always makes an active object, so DauArrow is switched off afterwards.
        mg3.dauArrow = Picture("DauArrow", go, Vector3.zero);
        mg3.dauArrow.SetActive(false);
        mg3.hands = Make("Hands", go);
        // Eight hand pictures are made in left and right pairs, and only the two "normal" ones
        // start active.
        foreach (string hand in new[] { "normal", "mid", "goal", "booh" })
        {
            Picture("Hand-left-" + hand, mg3.hands, Vector3.zero).SetActive(hand == "normal");
            Picture("Hand-right-" + hand, mg3.hands, Vector3.zero).SetActive(hand == "normal");
        }

        FootballBall ball = Wanderer<FootballBall>("Ball", mg3.tv, new Vector3(0, 0.5f, 0));
        ball.goalFlySpeed = 10;
        // Only the ball and the two goals get a Collider2D, so the agents never take part in
        // Player.Triggers. The goals start 10 apart, far beyond the 0.5 touch distance.
        ball.gameObject.AddComponent<Collider2D>();
        mg3.ball = ball.gameObject;
        // The shadow is a child of the ball, offset by -0.2 in y both in its local position and in
        // offsetY.
        Depth shadow = Picture("Shadow", mg3.ball, new Vector3(0, -0.2f, 0)).AddComponent<Depth>();
        shadow.fromParent = true;
        shadow.offsetY = -0.2f;
        mg3.goalRed = Picture("GoalTeamRed", mg3.tv, new Vector3(-5, 0, 0));
        mg3.goalBlue = Picture("GoalTeamBlue", mg3.tv, new Vector3(5, 0, 0));
        foreach (GameObject goal in new[] { mg3.goalRed, mg3.goalBlue })
        {
            goal.AddComponent<FootballGoal>();
            goal.AddComponent<Collider2D>();
        }
        for (int i = 0; i < 2; i++)
        {
            // i * 2 - 1 puts Agent0 at (-1, -1, 0) and Agent1 at (1, 1, 0), relative to TV.
            mg3.agents.Add(Wanderer<FootballAgent>("Agent" + i, mg3.tv, new Vector3(i * 2 - 1, i * 2 - 1, 0)).gameObject);
        }
        return go;
    }

    /// <summary>
    /// A sprite that wanders in the box that FootballAgent and FootballBall share by field name,
    /// its depth updated after each move.
    /// </summary>
    private static T Wanderer<T>(string name, GameObject parent, Vector3 position) where T : Component, new()
    {
        T wanderer = Picture(name, parent, position).AddComponent<T>();
        // GetField finds only public fields, and SetValue needs float values, hence the f
        // suffixes. The box spans x -3 to 3 and y -2 to 2, with moveSpeed 1.
        typeof(T).GetField("minX").SetValue(wanderer, -3f);
        typeof(T).GetField("maxX").SetValue(wanderer, 3f);
        typeof(T).GetField("minY").SetValue(wanderer, -2f);
        typeof(T).GetField("maxY").SetValue(wanderer, 2f);
        typeof(T).GetField("moveSpeed").SetValue(wanderer, 1f);
        wanderer.gameObject.AddComponent<Depth>();
        return wanderer;
    }

    private static SelectKraw Selectable(string name, GameObject parent, GameManager gm)
    {
        SelectKraw select = Picture(name, parent, Vector3.zero).AddComponent<SelectKraw>();
        // Each call makes fresh selected and notSelected sprites. The renderer starts with
        // notSelected, the same instance as the field.
        select.selected = Blank("selected");
        select.notSelected = select.GetComponent<SpriteRenderer>().sprite = Blank("notSelected");
        select.gm = gm;
        return select;
    }

    private static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        // active defaults to true, so only the calls that pass false make hidden objects.
        go.SetActive(active);
        return go;
    }

    private static GameObject Label(string name, GameObject parent, string text, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        go.AddComponent<Text>().text = text;
        return go;
    }

    private static void ButtonFor(string name, GameObject parent)
    {
        // The name doubles as the text, so the button shows on the screen as, for example, "OK:
        // OK", and Press matches go.name against it.
        Label(name, parent, name).AddComponent<Button>();
    }

    private static GameObject Picture(string name, GameObject parent, Vector3 position)
    {
        GameObject go = Make(name, parent);
        // The position is local, relative to the parent, and the sprite is a Blank named after the
        // object.
        go.transform.localPosition = position;
        go.AddComponent<SpriteRenderer>().sprite = Blank(name);
        return go;
    }

    private static Sprite Blank(string name)
    {
        // Each call makes a new Sprite, so equal names never mean the same instance; only the
        // chained assignments above share one.
        return new Sprite { name = name };
    }
}
