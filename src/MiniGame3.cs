/*
 * Runs a timed football minigame. After a guide screen and a start delay, FootballAgent objects
 * play while a countdown drops in whole seconds, and at random intervals a goal event sends the
 * FootballBall to a randomly chosen red or blue goal. Once the ball arrives, the player has a
 * window to press the left mouse button for red or the right button for blue; the press changes
 * points and the combo and plays a hand animation. At zero, Fin shows the scoreboard and raises
 * GameManager highscores, Continue hands control back to GameManager and Restart clears the round
 * state for another play; pressing P marks the game solved instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MiniGame3 : MonoBehaviour {

    /// <summary>
    /// Both are looked up by object name in Start; Restart fetches gm again if it is still null,
    /// because it may be called before Start has run.
    /// </summary>
    GameManager gm;
    SoundMaster sm;

    //Ingame variables

    //Time
    public int timeLimit;
    /// <summary>
    /// Recomputed each frame from timeLimit outside goal events; it only chooses which interval
    /// range the next goal delay is drawn from.
    /// </summary>
    public int curPhase;
    public int p2StartCount;    //time count for changing to phase 2
    public int p3StartCount;    //time count for changing to phase 3

    /// <summary>
    /// x is the lower and y the upper bound of a float Random.Range in seconds, so (2, 5) gives a
    /// delay between 2 and 5 seconds before a goal event.
    /// </summary>
    public Vector2 phase1TimeInterval;
    public Vector2 phase2TimeInterval;
    public Vector2 phase3TimeInterval;

    float curInterval;          //how many seconds between goal events
    float intervalTimer;        //timer for this

    /// <summary>
    /// True from the moment intervalTimer passes curInterval until GoalTime closes the round; while
    /// it is true, the countdown, phase and interval timer stand still.
    /// </summary>
    bool goalTime;

    /// <summary>
    /// Gathers frame time until a full second has passed, then timeLimit drops by one; resetting it
    /// to 0 discards the leftover fraction.
    /// </summary>
    float secondTimer;

    public GameObject timerText;

    /// <summary>
    /// Length of the answer window after the ball reaches the goal. The round closes when
    /// afterRoundTimer reaches it, or at once when a finished hand animation sets that timer to
    /// 9999.
    /// </summary>
    public float afterRoundWait;
    float afterRoundTimer;

    //Game
    public GameObject ball;
    public GameObject goalRed;
    public GameObject goalBlue;
    /// <summary>
    /// Chosen once per goal event by GoalTime. Its name decides which mouse button counts as right
    /// and which team tally rises; only the name "GoalTeamRed" is treated as red, any other counts
    /// as blue.
    /// </summary>
    GameObject curGoal;
    bool goalOnce;

    //Score
    public GameObject score;
    public GameObject scoreTRed;
    public GameObject scoreTBlue;
    /// <summary>
    /// Goal tallies for each side, shown together as "red : blue" in the score text.
    /// </summary>
    public int scoreTR;
    public int scoreTB;

    public GameObject scorePointsText;
    /// <summary>
    /// Float total of right-press bonuses minus wrong-press penalties, so it can drop below zero.
    /// </summary>
    public float scorePoints;
    //score points
    public float plusForRightPress;
    public float minusForWrongPress;

    /// <summary>
    /// Counts right presses in a row and falls to 0 on a wrong press or on a round with no press;
    /// longestComboCount only catches up when a round closes.
    /// </summary>
    public int comboCount;
    public int longestComboCount;

    //cash
    int startTL;

    //end
    bool finOnce;

    //UIs
    public GameObject ui;
    public GameObject uiIngame;
    public GameObject uiScoreboard;
    public GameObject sbScore;
    public GameObject sbCombo;
    public GameObject sbScoreHS;

    /// <summary>
    /// Every entry must carry a FootballAgent; go and goalHappens are always switched on all of
    /// them together.
    /// </summary>
    public List<GameObject> agents = new List<GameObject>();

    //correct/wrong input
    bool pressedSomething;

    //waitbefore
    public float waitBeforeStart;
    /// <summary>
    /// Counted up by waitBeforeTimer each frame after the guide; agents move and the countdown runs
    /// only once it is reached, and Restart zeroes it.
    /// </summary>
    float waitBeforeTimer;

    //TV
    public GameObject tv;
    //wait before new hint/goal appears
    public float waitAfterSolveTime;
    /// <summary>
    /// Delay between pressing P and marking the game solved in GameManager.
    /// </summary>
    float waitAfterSolveTimer;

    bool solved;

    public GameObject solvedContinue;

    public Sprite tvOff;
    public Sprite tvOnHint;
    public Sprite tvOffHint;
    public Sprite tvSolved;

    public GameObject dauArrow;

    /// <summary>
    /// Once a press is scored, further presses are ignored until the three-phase hand animation
    /// ends. animationCheer picks the sequence and is true for the left button whether or not that
    /// press was right.
    /// </summary>
    bool waitForAnimation;
    bool animationCheer;
    /// <summary>
    /// Each phase timer starts counting only after the one before it reaches its time, so a full
    /// animation lasts about the sum of the three phase times.
    /// </summary>
    public float aniPhase1Time;
    float aniPhase1Timer;
    public float aniPhase2Time;
    float aniPhase2Timer;
    public float aniPhase3Time;
    float aniPhase3Timer;

    /// <summary>
    /// Holds eight child poses (normal, booh, mid, goal, each right and left). Every change sets
    /// all eight flags, so at most one pair shows at a time.
    /// </summary>
    public GameObject hands;

    /// <summary>
    /// Makes the start sound play once per round; Restart clears it.
    /// </summary>
    bool startOnce;

    /// <summary>
    /// Minimum time on the scoreboard before a click can continue.
    /// </summary>
    public float waitBeforeCountinueTime;
    float waitBeforeCountinueTimer;

    public GameObject guide;
    public float showGuideWait;
    float showGuideTimer;
    /// <summary>
    /// Never cleared in Restart, so the guide is shown only for the first play of this component.
    /// </summary>
    bool showGuideOnce;

    //wait as last in loops
    public float solvedAsLastTime;
    /// <summary>
    /// Used only when the other two minigames are already solved: the solved screen then needs this
    /// much time plus a click.
    /// </summary>
    float solvedAsLastTimer;

    /// <summary>
    /// Called every frame from Update once timeLimit is 0 or less. The first call stops the ball
    /// and agents, swaps to the scoreboard, fills in this round's longest combo and points and
    /// raises any beaten GameManager highscores; later calls only wait for the continue click.
    /// </summary>
    void Fin()
    {
        if (!finOnce)
        {
            ball.GetComponent<FootballBall>().over = true;

            for (int i = 0; i < agents.Count; i++)
            {
                agents[i].GetComponent<FootballAgent>().goalHappens = true;
            }

            //roundldone
            uiScoreboard.SetActive(true);
            uiIngame.SetActive(false);

            //text
            sbCombo.GetComponent<Text>().text = longestComboCount.ToString();
            sbScore.GetComponent<Text>().text = scorePoints.ToString();

            // The stored point highscore is shown first and replaced below only when this round
            // beat it: stored 12 and scored 15 shows 15. A tie keeps the stored value, because the
            // comparisons are strict.
            sbScoreHS.GetComponent<Text>().text = gm.highscoreM3_ScorePoints.ToString();

            //highscore
            if (longestComboCount > gm.highscoreM3_ComboCount)
            {
                gm.highscoreM3_ComboCount = longestComboCount;
            }

            if (scorePoints > gm.highscoreM3_ScorePoints)
            {
                gm.highscoreM3_ScorePoints = scorePoints;
                sbScoreHS.GetComponent<Text>().text = scorePoints.ToString();
            }
            finOnce = true;
        }
        // The click counts only after waitBeforeCountinueTime on the scoreboard; this timer is
        // reset only after Continue.
        waitBeforeCountinueTimer += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Mouse0) && waitBeforeCountinueTimer >= waitBeforeCountinueTime)
        {
            Continue();
            waitBeforeCountinueTimer = 0;
        }
    }

    void Start()
    {
        startTL = timeLimit;
        // The first goal delay is drawn from the phase 3 range; every later delay uses the range
        // of the phase that is current when a goal event fires.
        curInterval = Random.Range(phase3TimeInterval.x, phase3TimeInterval.y);

        // GameObject.Find returns null when no object has that name, and GetComponent on null then
        // throws, so both named objects must exist in the scene.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        sm = GameObject.Find("SoundMaster").GetComponent<SoundMaster>();

        uiIngame.SetActive(true);
        ui.SetActive(true);
        uiScoreboard.SetActive(false);
    }

    void Update()
    {
        if (gm.mg3Solved == false)
        {
            //not solved
            if (showGuideOnce)
            {
                // A positive timeLimit means the round is still running; at 0 or less, control
                // passes to Fin.
                if (timeLimit > 0)
                {
                    //normal game
                    if (Input.GetKeyDown(KeyCode.P))
                    {
                        uiIngame.SetActive(false);
                        tv.SetActive(false);
                        solved = true;
                        // From loop 3 on, the off sprite is the hint version.
                        if (gm.loopCount < 3)
                        {
                            transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite = tvOff;
                        }
                        else
                        {
                            transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite = tvOffHint;
                        }
                        dauArrow.SetActive(false);
                        hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(true);
                        hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(true);
                        hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                    }
                    //solved but waittime
                    if (solved)
                    {
                        waitAfterSolveTimer += Time.deltaTime;
                        if (waitAfterSolveTimer >= waitAfterSolveTime)
                        {
                            // If the other two minigames are already solved, this one was the
                            // last. The solved screen then stays until solvedAsLastTime has passed
                            // and the player clicks; otherwise the game is marked solved and
                            // continues at once.
                            if (gm.mg1Solved && gm.mg2Solved)
                            {
                                solvedContinue.SetActive(true);
                                hands.SetActive(false);
                                solvedAsLastTimer += Time.deltaTime;
                                transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite = tvSolved;
                                if (solvedAsLastTimer >= solvedAsLastTime && Input.GetKeyDown(KeyCode.Mouse0))
                                {
                                    solvedContinue.SetActive(false);
                                    gm.mg3Solved = true;
                                    Continue();
                                }
                            }
                            else
                            {
                                gm.mg3Solved = true;
                                Continue();
                            }
                        }
                    }

                    if (startOnce == false)
                    {
                        sm.PlayFX("mg3Start");
                        startOnce = true;
                    }

                    //wait
                    waitBeforeTimer += Time.deltaTime;
                    //dont start while waittimer
                    if (waitBeforeTimer >= waitBeforeStart)
                    {
                        // After the wait, go and over are written again every frame, so agents and
                        // the ball stay active until Fin or a goal changes them.
                        for (int i = 0; i < agents.Count; i++)
                        {
                            agents[i].GetComponent<FootballAgent>().go = true;
                        }
                        ball.GetComponent<FootballBall>().over = false;

                        if (goalTime == false)
                        {
                            // With p2StartCount 40 and p3StartCount 20: a timeLimit of 45 or 40
                            // gives phase 1, 30 or 21 gives phase 2, and 20 or below gives phase
                            // 3.
                            if (timeLimit >= p2StartCount)
                            {
                                curPhase = 1;
                            }
                            else if (timeLimit <= p2StartCount && timeLimit > p3StartCount)
                            {
                                curPhase = 2;
                            }
                            else
                            {
                                curPhase = 3;
                            }
                            secondTimer += Time.deltaTime;
                            if (secondTimer >= 1)
                            {
                                timeLimit -= 1;
                                timerText.GetComponent<Text>().text = timeLimit.ToString();
                                secondTimer = 0;
                            }

                            //when goal time
                            intervalTimer += Time.deltaTime;
                            // The next delay is drawn here, but it only starts counting after the
                            // current goal event closes, because intervalTimer advances only while
                            // goalTime is false.
                            if (intervalTimer >= curInterval)
                            {
                                goalTime = true;
                                intervalTimer = 0;
                                //generate new interval
                                if (curPhase == 3)
                                {
                                    curInterval = Random.Range(phase3TimeInterval.x, phase3TimeInterval.y);
                                }
                                else if (curPhase == 2)
                                {
                                    curInterval = Random.Range(phase2TimeInterval.x, phase2TimeInterval.y);
                                }
                                else if (curPhase == 1)
                                {
                                    curInterval = Random.Range(phase1TimeInterval.x, phase1TimeInterval.y);
                                }
                            }

                            //points
                            scorePointsText.GetComponent<Text>().text = scorePoints.ToString();

                        }
                        //GOAL TIME
                        else
                        {
                            GoalTime();
                        }
                    }

                }
                //finish
                else
                {
                    Fin();
                }
            }
            else
            {
                // The guide stays up until a click arrives after showGuideWait; only then does the
                // game path above start running on later frames.
                guide.SetActive(true);

                showGuideTimer += Time.deltaTime;
                if (Input.GetKeyDown(KeyCode.Mouse0) && showGuideTimer >= showGuideWait)
                {
                    guide.SetActive(false);
                    showGuideOnce = true;
                }
            }
        }
        else
        {
            //solved
            solvedContinue.SetActive(true);
            hands.SetActive(false);
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                solvedContinue.SetActive(false);
                Continue();
            }
        }
    }

    //for resetting without destroying MG3
    public void Restart()
    {
        // gm can still be null here when Restart runs before Start.
        if (gm == null)
        {
            gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
        if (gm.mg3Solved == false)
        {
            // The hint sprite and the arrow are switched on only at exactly loop 3 and loop 5.
            if (gm.loopCount == 3)
            {
                transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite = tvOnHint;
            }
            if (gm.loopCount == 5)
            {
                dauArrow.SetActive(true);
            }
            goalTime = false;
            goalOnce = false;
            afterRoundTimer = 0;

            scoreTBlue.SetActive(false);
            scoreTRed.SetActive(false);

            // startTL is 0 only before Start has run; in that case timeLimit keeps its inspector
            // value.
            if (startTL != 0)
            {
                timeLimit = startTL;
            }

            uiScoreboard.SetActive(false);
            uiIngame.SetActive(true);

            waitBeforeTimer = 0;
            startOnce = false;

            score.transform.FindChild("Text").GetComponent<Text>().text = "0 : 0";

            // Ball and agents are reset, then held still with go false and over true; Update
            // releases them once waitBeforeStart has passed again.
            ball.GetComponent<FootballBall>().Reset();

            for (int i = 0; i < agents.Count; i++)
            {
                agents[i].GetComponent<FootballAgent>().Reset();
                agents[i].GetComponent<FootballAgent>().goalHappens = false;
                agents[i].GetComponent<FootballAgent>().go = false;
            }

            ball.GetComponent<FootballBall>().flyToGoal = false;
            ball.GetComponent<FootballBall>().over = true;

            finOnce = false;

            scoreTB = 0;
            scoreTR = 0;
            scorePoints = 0;

            comboCount = 0;
            longestComboCount = 0;
        }
        else
        {
            // An already solved game shows only the solved TV sprite and leaves the rest as it is.
            transform.FindChild("BG").GetComponent<SpriteRenderer>().sprite = tvSolved;
        }
    }

    /// <summary>
    /// Called every frame from Update while goalTime is true. The first call sends the ball to a
    /// random goal, the answer window opens once the ball arrives, and the round is closed and the
    /// field reset when the window ends.
    /// </summary>
    public void GoalTime()
    {
        //next goalTime
        if (goalOnce == false)
        {
            ball.GetComponent<FootballBall>().flyToGoal = true;
            // The integer overload excludes the upper bound, so r is 0 or 1, red or blue at even
            // odds.
            int r = Random.Range(0, 2);
            if (r == 0)
            {
                curGoal = goalRed;
            }
            else if (r == 1)
            {
                curGoal = goalBlue;
            }
            ball.GetComponent<FootballBall>().goalPos = curGoal.transform.position;
            goalOnce = true;
        }

        // Until the ball is within 0.1 units of the goal, this method does nothing more each
        // frame.
        if (Vector2.Distance(ball.transform.position, curGoal.transform.position) < 0.1f)
        {
            for (int i = 0; i < agents.Count; i++)
            {
                agents[i].GetComponent<FootballAgent>().goalHappens = true;
            }

            // InputWait runs before the timer is advanced, so a finished animation's 9999 closes
            // the round in this same frame.
            InputWait();

            afterRoundTimer += Time.deltaTime;
            if (afterRoundTimer >= afterRoundWait)
            {
                hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                aniPhase1Timer = 0;
                aniPhase2Timer = 0;
                aniPhase3Timer = 0;
                waitForAnimation = false;

                // A round with no press breaks the combo, while a wrong press has already set it
                // to 0. With comboCount 4 after a right press and longestComboCount 3, the longest
                // becomes 4.
                if (!pressedSomething)
                {
                    comboCount = 0;
                }
                pressedSomething = false;
                if (comboCount > longestComboCount)
                {
                    longestComboCount = comboCount;
                } 

                goalTime = false;
                goalOnce = false;
                afterRoundTimer = 0;

                scoreTBlue.SetActive(false);
                scoreTRed.SetActive(false);

                // The tally rises for the goal the ball was sent to, whatever the player pressed.
                if (curGoal.name == "GoalTeamRed")
                {
                    scoreTR += 1;
                }
                else
                {
                    scoreTB += 1;
                }

                score.transform.FindChild("Text").GetComponent<Text>().text = scoreTR + " : " + scoreTB;

                // Ball and agents restart play at once here, and the next goal event comes after
                // curInterval.
                ball.GetComponent<FootballBall>().Reset();

                for (int i = 0; i < agents.Count; i++)
                {
                    agents[i].GetComponent<FootballAgent>().Reset();
                    agents[i].GetComponent<FootballAgent>().goalHappens = false;
                }
            }
        }
    }

    /// <summary>
    /// Scores at most one press per goal event, and then plays the hand animation until it ends.
    /// GetKeyDown is true only in the frame of the press, so holding a button does not score twice.
    /// </summary>
    void InputWait()
    {
        //check input (wait time)
        if (waitForAnimation == false)
        {
            // Red goal: left is right and right is wrong; blue reverses this. With plus 10 and
            // minus 5, a left click on red gives +10 and combo +1, and a right click on red gives
            // -5 and combo 0.
            if (curGoal.name == "GoalTeamRed")
            {
                scoreTRed.SetActive(true);

                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    scorePoints += plusForRightPress;
                    comboCount += 1;

                    pressedSomething = true;

                    animationCheer = true;
                    waitForAnimation = true;
                    sm.PlayFX("mg3Right");
                }
                else if (Input.GetKeyDown(KeyCode.Mouse1))
                {
                    scorePoints -= minusForWrongPress;
                    comboCount = 0;

                    pressedSomething = true;

                    animationCheer = false;
                    waitForAnimation = true;
                    sm.PlayFX("mg3Wrong");
                }
            }
            else //if curgoal==blue
            {
                scoreTBlue.SetActive(true);

                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    scorePoints -= minusForWrongPress;
                    comboCount = 0;

                    pressedSomething = true;

                    animationCheer = true;
                    waitForAnimation = true;
                    sm.PlayFX("mg3Wrong");
                }
                else if (Input.GetKeyDown(KeyCode.Mouse1))
                {
                    scorePoints += plusForRightPress;
                    comboCount += 1;

                    pressedSomething = true;

                    animationCheer = false;
                    waitForAnimation = true;
                    sm.PlayFX("mg3Right");
                }
            }
        }
        else
        {
            // Left-button sequence: mid, then goal, then mid, then back to normal.
            if (animationCheer)
            {
                hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                aniPhase1Timer += Time.deltaTime;

                if (aniPhase1Timer >= aniPhase1Time)
                {
                    hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(true);
                    hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(true);
                    aniPhase2Timer += Time.deltaTime;

                    if (aniPhase2Timer >= aniPhase2Time)
                    {
                        hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(true);
                        hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(true);
                        hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                        aniPhase3Timer += Time.deltaTime;

                        if (aniPhase3Timer >= aniPhase3Time)
                        {
                            hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(true);
                            hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(true);
                            hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                            // 9999 pushes the timer past any realistic afterRoundWait, so GoalTime
                            // closes the round right away.
                            afterRoundTimer = 9999;
                            aniPhase1Timer = 0;
                            aniPhase2Timer = 0;
                            aniPhase3Timer = 0;
                            waitForAnimation = false;
                        }
                    }
                }
            }
            else
            {
                hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(true);
                hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                aniPhase1Timer += Time.deltaTime;

                if (aniPhase1Timer >= aniPhase1Time)
                {
                    hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(true);
                    hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(true);
                    hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                    hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                    aniPhase2Timer += Time.deltaTime;

                    if (aniPhase2Timer >= aniPhase2Time)
                    {
                        hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                        hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                        aniPhase3Timer += Time.deltaTime;

                        if (aniPhase3Timer >= aniPhase3Time)
                        {
                            hands.transform.FindChild("Hand-right-normal").gameObject.SetActive(true);
                            hands.transform.FindChild("Hand-left-normal").gameObject.SetActive(true);
                            hands.transform.FindChild("Hand-right-booh").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-booh").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-right-mid").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-mid").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-right-goal").gameObject.SetActive(false);
                            hands.transform.FindChild("Hand-left-goal").gameObject.SetActive(false);
                            afterRoundTimer = 9999;
                            aniPhase1Timer = 0;
                            aniPhase2Timer = 0;
                            aniPhase3Timer = 0;
                            waitForAnimation = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Asks GameManager to change to phase "MG1" and hides both UIs. It is called from the
    /// scoreboard click, from the solved paths and from the already-solved screen.
    /// </summary>
    public void Continue()
    {
        gm.ChangePhase("MG1");
        uiIngame.SetActive(false);
        uiScoreboard.SetActive(false);
    }
}
