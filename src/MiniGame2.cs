/*
 * Runs a timed inbox minigame on a Unity UI canvas. After a guide screen is dismissed, Update
 * counts a time limit down once per second and picks a difficulty phase from the seconds left,
 * while SpawnWindows and SpawnHint place mail windows from the prefab at free spawn points. Each
 * mail takes random text from the inspector lists, or the hint fields on scheduled seconds and on
 * late loops. A password panel, opened and submitted through public UI callbacks, pauses the
 * countdown, and a matching entry plays a shutdown sequence and marks the game solved in
 * GameManager. When time runs out, Fin shows the scoreboard and records highscores, Continue hands
 * over to the phase named "MG3", and Restart resets the round and sets up the hint schedule from
 * the GameManager loop count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class MiniGame2 : MonoBehaviour {

    //manager
    private GameManager gm;
    private SoundMaster sm;

    //gameplay

    public GameObject ui;
    public GameObject uiIngame;
    public GameObject uiScoreboard;

    public GameObject timeLimitText;

    /// <summary>
    /// Seconds left in the round. Update lowers it by one per counted second, and it drives the
    /// phase choice, the hint schedule and the end of the round at zero.
    /// </summary>
    public int timeLimit;
    /// <summary>
    /// Copy of the inspector value taken in Start, used by Restart to refill timeLimit. It stays 0
    /// until Start has run.
    /// </summary>
    private int startTimeLimit;
    private float secondTimer;

    public GameObject scoreText;

    /// <summary>
    /// Set to 1, 2 or 3 each frame of play in Update from timeLimit. Restart sets it to 0.
    /// </summary>
    public int curPhase;

    //spawns
    public List<Vector3> spawnsPos = new List<Vector3>();

    //phase1
    public int p1MaxWindows;
    /// <summary>
    /// Minimum and maximum seconds between spawns in phase 1, used as x and y of a random float
    /// range. The phase 2 and 3 pairs use the same layout.
    /// </summary>
    public Vector2 p1SpawnTime;

    //phase2
    public int p2StartCount;
    /// <summary>
    /// Phase 2 begins once timeLimit drops below this value, and phase 3 once it drops to
    /// p3StartCount or lower.
    /// </summary>
    public int p2MaxWindows;
    public Vector2 p2SpawnTime;

    //phase3
    public int p3StartCount;
    public int p3MaxWindows;
    public Vector2 p3SpawnTime;

    //spawn

    private float spawnTimer;
    /// <summary>
    /// Delay drawn for the next spawn. It starts at 0, so the first SpawnWindows call spawns a mail
    /// at once.
    /// </summary>
    private float curSpawnTime;

    public GameObject mailPrefab;
    private GameObject mailGO;

    public List<string> mailTitels = new List<string>();
    public List<string> mailContents = new List<string>();
    public List<string> mailPhrases = new List<string>();
    public List<string> mailSenders = new List<string>();
    public List<string> mailDomains = new List<string>();
    public List<string> mailAnswers = new List<string>();
    public List<string> mailAnswersVery = new List<string>();

    /// <summary>
    /// Mails spawned this round, in spawn order. Its count caps spawning and sets each new mail's
    /// sibling index, and within this class only Restart clears it.
    /// </summary>
    public List<GameObject> mails = new List<GameObject>();

    //score
    public float scorePoints;
    public int scoreCounter;

    //fin

    public GameObject time;

    public GameObject scoreMailGes;
    public GameObject scoreMail;
    public GameObject scoreMailHS;

    /// <summary>
    /// Limits Fin's scoreboard and highscore setup to one run per round, while Fin's wait-and-click
    /// part runs every frame.
    /// </summary>
    private bool finOnce;

    //password
    public GameObject passwordUI;
    public GameObject passwordInput;

    public float showPasswordWrongTime;
    private float showPasswordWrongTimer;

    public float showPasswordRightTime;
    private float showPasswordRightTimer;

    /// <summary>
    /// True while the password panel is open. Update then skips the countdown and spawning, so the
    /// round is paused.
    /// </summary>
    private bool password;

    public float showShutdownTime;
    private float showShutdownTimer;

    //hint
    public int hintCount;
    public string hintTitle;
    public string hintContent;
    public string hintPhrase;
    public string hintSender;
    public string hintDomain;
    public string hintAnswer;
    public string hintAnswerVery;
    /// <summary>
    /// Remaining timeLimit values at which SpawnHint shows the hint mail. Each value is removed
    /// once used.
    /// </summary>
    private List<int> showHintTime = new List<int>();
    /// <summary>
    /// When set, every regular spawned mail carries the hint text instead of random text.
    /// </summary>
    private bool allHint;

    //mg false
    public GameObject fired;

    public GameObject solvedContinue;

    /// <summary>
    /// Makes the shutdown visuals run once, although the branch holding them is entered every frame
    /// after a correct password.
    /// </summary>
    private bool shutdownOnce;
    public float waitBeforeCountinueTime;
    private float waitBeforeCountinueTimer;

    //guide

    public GameObject guide;
    public float showGuideWait;
    private float showGuideTimer;
    /// <summary>
    /// Set when the player dismisses the guide. Until then, Update only shows the guide and the
    /// clock.
    /// </summary>
    private bool showGuideOnce;

    public GameObject desktopOff;
    public GameObject desktopOn;

    public float solvedAsLastTime;
    /// <summary>
    /// Counts time on the final fired screen, so a click is accepted only after solvedAsLastTime.
    /// </summary>
    private float solvedAsLastTimer;

    // Use this for initialization
    void Start () {

        // Both managers are looked up by object name, so GameObjects named GameManager and
        // SoundMaster must exist in the scene when Start runs.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        sm = GameObject.Find("SoundMaster").GetComponent<SoundMaster>();
        uiIngame.SetActive(true);
        startTimeLimit = timeLimit;
    }

    // Update is called once per frame
    void Update () {

        // Update checks four states in order: minigame already solved, guide not yet dismissed,
        // password panel open, and normal play. Only normal play counts time and spawns mails.
        if (!gm.mg2Solved)
        {
            if (showGuideOnce)
            {
                if (!password)
                {
                    // At zero, Fin runs on every frame from then on, and the phase, timer and
                    // spawning stop.
                    if (timeLimit > 0)
                    {
                        // The phase comes from the seconds left. For example, with p2StartCount 40
                        // and p3StartCount 20, 45 gives phase 1, 30 gives phase 2, and 20 or less
                        // gives phase 3. A value equal to p2StartCount meets this first test, so
                        // it still counts as phase 1.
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

                        //timelimit
                        secondTimer += Time.deltaTime;

                        // The timer is set to 0 rather than reduced by 1, so the fraction beyond
                        // one second is dropped and each counted second can last slightly longer
                        // than a real one.
                        if (secondTimer >= 1)
                        {
                            secondTimer = 0;
                            timeLimit--;
                        }
                        // The on-screen clock shows the real system time in 24-hour hours and
                        // minutes, not the countdown.
                        time.GetComponent<Text>().text = DateTime.Now.ToString("HH:mm");
                        timeLimitText.GetComponent<Text>().text = timeLimit.ToString();

                        scoreText.GetComponent<Text>().text = scorePoints.ToString();
                        // SpawnHint runs before SpawnWindows each frame, and it only spawns when
                        // timeLimit equals one of the scheduled values.
                        if (hintCount > 0)
                        {
                            SpawnHint();
                        }

                        SpawnWindows();
                    }
                    else
                    {
                        //fin
                        Fin();
                    }
                }
                else
                {
                    // The input field itself shows the result messages written by EnterPassword,
                    // so these checks compare against those exact strings. The wrong message is
                    // cleared after showPasswordWrongTime, and typing starts fresh in black.
                    if (passwordInput.GetComponent<InputField>().text == "WRONG PASSWORD!")
                    {
                        showPasswordWrongTimer += Time.deltaTime;
                        if (showPasswordWrongTimer >= showPasswordWrongTime)
                        {
                            showPasswordWrongTimer = 0;
                            passwordInput.GetComponent<InputField>().textComponent.color = Color.black;
                            passwordInput.GetComponent<InputField>().text = string.Empty;
                        }
                    }

                    if (passwordInput.GetComponent<InputField>().text == "CORRECT!")
                    {
                        showPasswordRightTimer += Time.deltaTime;
                        // After the correct message has shown for showPasswordRightTime, the
                        // shutdown timer starts. It only advances inside this branch, so the total
                        // wait is showPasswordRightTime plus showShutdownTime.
                        if (showPasswordRightTimer >= showPasswordRightTime)
                        {
                            showShutdownTimer += Time.deltaTime;
                            if (!shutdownOnce)
                            {
                                sm.PlayFX("mg2Shutdown");
                                desktopOff.SetActive(true);
                                desktopOn.SetActive(false);

                                time.SetActive(false);

                                scoreText.SetActive(false);
                                timeLimitText.SetActive(false);

                                // Children are found by name under the in-game UI, so BG/Desktop,
                                // Shutdown, ScorePointsText and TimerBG must keep these names.
                                uiIngame.transform.FindChild("BG").FindChild("Desktop").gameObject.SetActive(false);
                                uiIngame.transform.FindChild("Shutdown").gameObject.SetActive(false);
                                uiIngame.transform.FindChild("ScorePointsText").gameObject.SetActive(false);
                                uiIngame.transform.FindChild("TimerBG").gameObject.SetActive(false);

                                passwordUI.SetActive(false);

                                // Only mails tracked in the list are hidden, and they stay in the
                                // scene.
                                for(int i = 0; i < mails.Count; i++)
                                {
                                    mails[i].SetActive(false);
                                }

                                
                                shutdownOnce = true;
                            }
                            if (showShutdownTimer >= showShutdownTime)
                            {
                                // If minigames 1 and 3 are already solved, the fired screen waits
                                // for solvedAsLastTime and then a left click. Otherwise the game
                                // is marked solved and hands over at once.
                                if (gm.mg1Solved && gm.mg3Solved)
                                {
                                    fired.SetActive(true);
                                    solvedContinue.SetActive(true);
                                    solvedAsLastTimer += Time.deltaTime;
                                    if (solvedAsLastTimer >= solvedAsLastTime)
                                    {
                                        if (Input.GetKeyDown(KeyCode.Mouse0))
                                        {
                                            solvedContinue.SetActive(false);

                                            gm.mg2Solved = true;
                                            Continue();
                                            // The timers are reset after Continue, so a later pass
                                            // through this branch starts its waits from zero.
                                            showPasswordRightTimer = 0;
                                            showShutdownTimer = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    gm.mg2Solved = true; 
                                    Continue();
                                    showPasswordRightTimer = 0;
                                    showShutdownTimer = 0;
                                }
                                
                            }
                        }
                    }
                }
            }
            else
            {
                guide.SetActive(true);
                time.GetComponent<Text>().text = DateTime.Now.ToString("HH:mm");
                showGuideTimer += Time.deltaTime;
                // A click counts only once showGuideWait has passed, so an early click does not
                // skip the guide.
                if (showGuideTimer >= showGuideWait)
                {
                    if (Input.GetKeyDown(KeyCode.Mouse0))
                    {
                        guide.SetActive(false);
                        showGuideOnce = true;
                    }
                }
            }
        }
        else
        {
            // Reached whenever GameManager marks this minigame solved. The fired screen stays up,
            // and each left click calls Continue.
            fired.SetActive(true);
            solvedContinue.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                solvedContinue.SetActive(false);
                //solved, continue
                Continue();
            }
        }

    }

    /// <summary>
    /// Ends the round. The first call disables both answer buttons on every object tagged Mail,
    /// fills the scoreboard and raises the stored highscores. Later calls only wait for
    /// waitBeforeCountinueTime and a click before calling Continue.
    /// </summary>
    void Fin()
    {
        if (!finOnce)
        {
            GameObject[] mailsChild = GameObject.FindGameObjectsWithTag("Mail");
            foreach (GameObject mail in mailsChild)
            {
                // Each Mail-tagged object must have children named Polite and Very Polite with
                // Button components.
                mail.transform.FindChild("Polite").GetComponent<Button>().interactable = false;
                mail.transform.FindChild("Very Polite").GetComponent<Button>().interactable = false;
            }

            uiScoreboard.SetActive(true);

            scoreMail.GetComponent<Text>().text = scorePoints.ToString();
            scoreMailGes.GetComponent<Text>().text = scoreCounter.ToString();
            // The highscore text first shows the old best and is replaced below when this round
            // beats it. For example, an old best of 12 and a score of 15 shows and stores 15.
            scoreMailHS.GetComponent<Text>().text = gm.highscoreM2_ScorePoints.ToString();

            if (scorePoints > gm.highscoreM2_ScorePoints)
            {
                gm.highscoreM2_ScorePoints = scorePoints;
                scoreMailHS.GetComponent<Text>().text = scorePoints.ToString();
            }
            // The answered-count highscore is tracked apart from points and is stored without
            // being shown here.
            if (scoreCounter > gm.highscoreM2_AnsweredCount)
            {
                gm.highscoreM2_AnsweredCount = scoreCounter;
            }


            finOnce = true;
        }

        waitBeforeCountinueTimer += Time.deltaTime;
        if(waitBeforeCountinueTimer >= waitBeforeCountinueTime)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                Continue();
                waitBeforeCountinueTimer = 0;
            }
        }
    }

    /// <summary>
    /// Called from the UI. It clears and focuses the input field and sets password, which pauses
    /// the countdown and spawning in Update.
    /// </summary>
    public void OpenPasswordEntry()
    {
        passwordUI.SetActive(true);
        passwordInput.GetComponent<InputField>().text = string.Empty;
        passwordInput.GetComponent<InputField>().textComponent.color = Color.black;
        passwordInput.GetComponent<InputField>().ActivateInputField();
        password = true;
    }

    /// <summary>
    /// Resumes the round by clearing password.
    /// </summary>
    public void ClosePasswordEntry()
    {
        passwordUI.SetActive(false);
        password = false;
    }

    /// <summary>
    /// Compares the lower-cased entry with three accepted spellings, so letter case does not matter
    /// but spaces and underscores do. The result is written into the input field, which Update
    /// reads: the wrong message clears after a delay, and the correct one starts the shutdown.
    /// </summary>
    public void EnterPassword()
    {
        if (passwordInput.GetComponent<InputField>().text.ToLower() == "escape_your_loop" || passwordInput.GetComponent<InputField>().text.ToLower() == "escapeyourloop" || passwordInput.GetComponent<InputField>().text.ToLower() == "escape your loop")
        {
            passwordInput.GetComponent<InputField>().text = "CORRECT!";
            passwordInput.GetComponent<InputField>().textComponent.color = Color.green;
            // Disabling Close keeps password true, so play cannot resume through
            // ClosePasswordEntry during the shutdown sequence.
            passwordUI.transform.FindChild("Close").GetComponent<Button>().interactable = false;
            sm.PlayFX("mg2PWright");
        }
        else
        {
            passwordInput.GetComponent<InputField>().text = "WRONG PASSWORD!";
            passwordInput.GetComponent<InputField>().textComponent.color = Color.red;
            sm.PlayFX("mg2PWwrong");
        }
    }

    /// <summary>
    /// Restart can run before Start, so the GameManager is fetched here if it is missing.
    /// </summary>
    public void Restart()
    {
        if(gm == null)
        {
            gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        }

        if (!gm.mg2Solved)
        {
            // Before Start has stored the inspector value, startTimeLimit is 0 and timeLimit keeps
            // its current value.
            if(startTimeLimit != 0)
            {
                timeLimit = startTimeLimit;
            }
            

            //gameplay
            curPhase = 0;
            secondTimer = 0;

            //spawn

            spawnTimer = 0;
            curSpawnTime = 0;


            //score
            scorePoints = 0;
            scoreCounter = 0;

            curSpawnTime = 0;


        
            // Only the list is cleared here. The mail objects themselves are destroyed through the
            // Mail tag further down.
            mails.Clear();

            ui.SetActive(true);
            uiIngame.SetActive(true);
            uiScoreboard.SetActive(false);

            finOnce = false;

            //hints
            if (gm.loopCount == 2)
            {
                // Hint schedule by loop: loop 2 shows one hint mail at 15 seconds left, loop 3 at
                // 20 and 10, and loop 4 at 25, 20, 15, 10 and 5. From loop 5, every mail shows the
                // hint instead. Below loop 2, hintCount and showHintTime keep their previous
                // values.
                hintCount = 1;
                showHintTime.Clear();
                showHintTime.Add(15);
            }
            else if (gm.loopCount == 3)
            {
                hintCount = 2;
                showHintTime.Clear();
                showHintTime.Add(20);
                showHintTime.Add(10);
            }
            else if (gm.loopCount == 4)
            {
                hintCount = 5;
                showHintTime.Clear();
                showHintTime.Add(25);
                showHintTime.Add(20);
                showHintTime.Add(15);
                showHintTime.Add(10);
                showHintTime.Add(5);
            }
            else if (gm.loopCount >= 5)
            {
                allHint = true;
            }

            // The z coordinate of each spawn point marks it as taken (1) or free. Setting it to 0
            // frees every point for the new round.
            for(int i = 0; i < spawnsPos.Count; i++)
            {
                spawnsPos[i] = new Vector3(spawnsPos[i].x, spawnsPos[i].y, 0);
            }

            // Every object tagged Mail in the scene is destroyed, not only those in the mails
            // list.
            GameObject[] mailsChild = GameObject.FindGameObjectsWithTag("Mail");
            foreach (GameObject mail in mailsChild)
            {
                Destroy(mail);
            }
        }
        else
        {
            // A solved minigame keeps its state, and only the UI panels are shown again.
            ui.SetActive(true);
            uiIngame.SetActive(true);
            uiScoreboard.SetActive(false);
        }
    }

    /// <summary>
    /// Hands control to GameManager's "MG3" phase and hides this game's in-game UI and scoreboard.
    /// </summary>
    public void Continue()
    {
        gm.ChangePhase("MG3");
        uiScoreboard.SetActive(false);
        uiIngame.SetActive(false);
    }

    /// <summary>
    /// Spawns the hint mail once per scheduled second. When timeLimit matches an entry, that entry
    /// is removed and one mail is built from the hint fields. timeLimit stays on a value for many
    /// frames, so removing the entry stops repeats.
    /// </summary>
    void SpawnHint()
    {
        bool spawnedStats = false;
        for(int i = 0; i < showHintTime.Count; i++)
        {
            if(showHintTime[i] == timeLimit)
            {
                spawnedStats = true;
                // Remove deletes the first equal value, which is the one just matched. The break
                // stops the loop over the list that just changed.
                showHintTime.Remove(showHintTime[i]);
                break;
            }
        }

        if (spawnedStats)
        {
            Vector2 rndPos = Vector2.zero;
            // Up to 50 random picks look for a spawn point whose z is not 1, and the chosen point
            // is marked taken. If none is found, rndPos stays zero and the mail appears at the
            // parent's origin.
            for (int i = 0; i < 50; i++)
            {
                int rnd = UnityEngine.Random.Range(0, spawnsPos.Count);
                if (spawnsPos[rnd].z != 1)
                {
                    rndPos = new Vector2(spawnsPos[rnd].x, spawnsPos[rnd].y);
                    spawnsPos[rnd] = new Vector3(spawnsPos[rnd].x, spawnsPos[rnd].y, 1);
                    break;
                }
            }

            // The mail is a child of the in-game UI, so localPosition places it relative to that
            // panel.
            mailGO = Instantiate(mailPrefab, Vector3.zero, Quaternion.identity, uiIngame.transform) as GameObject;
            mailGO.transform.localPosition = rndPos;
            sm.PlayFX("mg2Mail");

            //mail
            // The literal two characters backslash and n become a newline first, then any
            // backslashes left over are dropped. For example, the text a\nb becomes two lines, a
            // and b. Swapping the two Replace calls would remove the backslash before the newline
            // could be formed.
            string mailContent = hintContent.Replace("\\n", "\n").Replace("\\", string.Empty);

            //TextMailTitle TextMailContent TextMailPhrase TextMailSender Answer AnswerVery
            mailGO.transform.FindChild("TextMailTitle").GetComponent<Text>().text = hintTitle;
            mailGO.transform.FindChild("TextMailContent").GetComponent<Text>().text = mailContent;
            mailGO.transform.FindChild("TextMailPhrase").GetComponent<Text>().text = hintPhrase;
            mailGO.transform.FindChild("TextMailSender").GetComponent<Text>().text = hintSender;
            mailGO.transform.FindChild("Answer").GetComponent<Text>().text = hintAnswer;
            mailGO.transform.FindChild("AnswerVery").GetComponent<Text>().text = hintAnswerVery;

            // The sender address is the sender name in lower case with spaces removed, then @ and
            // the domain. For example, Head Office with domain d gives headoffice@d.
            string fromSender = hintSender.ToLower();
            fromSender = fromSender.Replace(" ", string.Empty);

            //FROM
            mailGO.transform.FindChild("FromText").GetComponent<Text>().text = fromSender + "@" + hintDomain;


            // Later UI siblings draw on top, and the index grows with the list size, so each new
            // mail goes after the ones spawned before it.
            mailGO.transform.SetSiblingIndex(mails.Count + 2); // _verläßt sich auf den sibling index_
            Debug.Log(mailGO.transform.GetSiblingIndex());
            mails.Add(mailGO);
        }
    }

    /// <summary>
    /// Each frame adds deltaTime to spawnTimer. Once it reaches curSpawnTime, the phase sets the
    /// cap and the next random delay, the timer resets, and a mail is spawned if the list is within
    /// the cap.
    /// </summary>
    void SpawnWindows()
    {
        spawnTimer += Time.deltaTime;

        if(spawnTimer >= curSpawnTime)
        {
            int maxWindows = 0;

            // curPhase is 1 to 3 here because Update sets it before calling. Any other value would
            // keep the old delay and a cap of 0.
            switch(curPhase)
            {
                case 1:

                    maxWindows = p1MaxWindows;
                    curSpawnTime = UnityEngine.Random.Range(p1SpawnTime.x, p1SpawnTime.y);

                    break;

                case 2:
                    maxWindows = p2MaxWindows;
                    curSpawnTime = UnityEngine.Random.Range(p2SpawnTime.x, p2SpawnTime.y);

                    break;

                case 3:
                    maxWindows = p3MaxWindows;
                    curSpawnTime = UnityEngine.Random.Range(p3SpawnTime.x, p3SpawnTime.y);
                    break;

            }

            spawnTimer = 0;

            // A spawn is allowed while the count is at most the cap. With maxWindows 3, a fourth
            // mail appears when three exist, and the next check at four is refused. A refused
            // check still uses up this delay.
            if (mails.Count <= maxWindows)
            {
                Vector2 rndPos = Vector2.zero;
                // Same free-point search as in SpawnHint: up to 50 random tries, marking the
                // chosen point taken and falling back to the origin.
                for (int i = 0; i < 50; i++)
                {
                    int rnd = UnityEngine.Random.Range(0, spawnsPos.Count);
                    if (spawnsPos[rnd].z != 1)
                    {
                        rndPos = new Vector2(spawnsPos[rnd].x, spawnsPos[rnd].y);
                        spawnsPos[rnd] = new Vector3(spawnsPos[rnd].x, spawnsPos[rnd].y, 1);
                        break;
                    }
                }

                mailGO = Instantiate(mailPrefab, Vector3.zero, Quaternion.identity, uiIngame.transform) as GameObject;
                mailGO.transform.localPosition = rndPos;
                sm.PlayFX("mg2Mail");

                //mail
                int rndTitel = UnityEngine.Random.Range(0, mailTitels.Count);
                int rndContent = UnityEngine.Random.Range(0, mailContents.Count);
                int rndPhrase = UnityEngine.Random.Range(0, mailPhrases.Count);
                int rndSender = UnityEngine.Random.Range(0, mailSenders.Count);
                int rndDomain = UnityEngine.Random.Range(0, mailDomains.Count);
                int rndAnswer = UnityEngine.Random.Range(0, mailAnswers.Count);
                int rndAnswerVery = UnityEngine.Random.Range(0, mailAnswersVery.Count);

                // All six picked texts get the same escape handling as the hint content, while the
                // domain is used as stored.
                string mailTitle = mailTitels[rndTitel].Replace("\\n", "\n").Replace("\\", string.Empty);
                string mailContent = mailContents[rndContent].Replace("\\n", "\n").Replace("\\",string.Empty);
                string mailPhrase = mailPhrases[rndPhrase].Replace("\\n", "\n").Replace("\\", string.Empty);
                string mailSender = mailSenders[rndSender].Replace("\\n", "\n").Replace("\\", string.Empty);
                string mailAnswer = mailAnswers[rndAnswer].Replace("\\n", "\n").Replace("\\", string.Empty);
                string mailAnswerVery = mailAnswersVery[rndAnswerVery].Replace("\\n", "\n").Replace("\\", string.Empty);

                // From loop 5 on, allHint replaces the random text with the hint fields but keeps
                // the random position and timing.
                if (!allHint)
                {

                    //TextMailTitle TextMailContent TextMailPhrase TextMailSender Answer AnswerVery
                    mailGO.transform.FindChild("TextMailTitle").GetComponent<Text>().text = mailTitle;
                    mailGO.transform.FindChild("TextMailContent").GetComponent<Text>().text = mailContent;
                    mailGO.transform.FindChild("TextMailPhrase").GetComponent<Text>().text = mailPhrase;
                    mailGO.transform.FindChild("TextMailSender").GetComponent<Text>().text = mailSender;
                    mailGO.transform.FindChild("Answer").GetComponent<Text>().text = mailAnswer;
                    mailGO.transform.FindChild("AnswerVery").GetComponent<Text>().text = mailAnswerVery;

                    string fromSender = mailSender.ToLower();
                    fromSender = fromSender.Replace(" ", string.Empty);

                    //FROM
                    mailGO.transform.FindChild("FromText").GetComponent<Text>().text = fromSender + "@" + mailDomains[rndDomain];
                }
                else
                {
                    mailGO.transform.FindChild("TextMailTitle").GetComponent<Text>().text = hintTitle;
                    mailGO.transform.FindChild("TextMailContent").GetComponent<Text>().text = hintContent.Replace("\\n", "\n").Replace("\\", string.Empty);
                    mailGO.transform.FindChild("TextMailPhrase").GetComponent<Text>().text = hintPhrase;
                    mailGO.transform.FindChild("TextMailSender").GetComponent<Text>().text = hintSender;
                    mailGO.transform.FindChild("Answer").GetComponent<Text>().text = hintAnswer;
                    mailGO.transform.FindChild("AnswerVery").GetComponent<Text>().text = hintAnswerVery;

                    string fromSender = hintSender.ToLower();
                    fromSender = fromSender.Replace(" ", string.Empty);

                    //FROM
                    mailGO.transform.FindChild("FromText").GetComponent<Text>().text = fromSender + "@" + hintDomain;
                }
                mailGO.transform.SetSiblingIndex(mails.Count + 2); // _verläßt sich auf den sibling index_
                mails.Add(mailGO);
            }
        }
    }
}
