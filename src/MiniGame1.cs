/*
 * Runs the first mini game. Each click swings the spoon and adds to a timed click count, while any
 * stretch of startPuksTime seconds without a click begins turning the cereal pieces one by one
 * into their Puk state, with a sound at fixed moments; a click turns them all back. Turning every
 * piece solves the game, while running out of time shows a score board and updates the high scores
 * in GameManager. A guide must be clicked away first. GameManager calls Restart whenever the MG1
 * phase begins, and Continue hands over to MG2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniGame1 : MonoBehaviour {
    private GameManager gm;
    private SoundMaster sm;

    public GameObject ui;
    public GameObject uiIngame;
    public GameObject spoon;
    public GameObject cps;
    public GameObject cpsGes;
    public GameObject timerText;

    public GameObject scoreBoard;
    public GameObject scoreCPGes;
    public GameObject scoreCPGesHS;

    public GameObject introstruction;

    public Vector3 startPos;
    public Vector3 endPos;
    /// <summary>
    /// Which leg of the swing the spoon is on: false heads to endPos, true returns to startPos.
    /// </summary>
    private bool toStart = false;
    public int timeLimit;
    public float spoonSpeed;
    private int counter;
    private float timer;
    private float secondTimer;
    private bool moveSpoon = false;
    /// <summary>
    /// The time limit as read at Start, so Restart can restore it after the countdown has used it
    /// up.
    /// </summary>
    private int startTL;

    private bool finOnce;

    private Vector2 startSpoonPos;

    public List<Sprite> spoons = new List<Sprite>();

    public GameObject cerals;
    public List<GameObject> ceralsList = new List<GameObject>();
    public float startPuksTime;
    private float startPukTimer;
    public float pukTransformDuration;
    private float pukTransformTimer;
    /// <summary>
    /// Seconds of idle time between one piece turning and the next, set in Start.
    /// </summary>
    private float pukInterval;
    private int pukTransformCounter;

    private bool transformBack;

    public float showSolvedTime;
    private float showSolvedTimer;
    public float waitAfterSolvedTime;
    private float waitAfterSolvedTimer;

    public GameObject solvedContinue;
    private bool solved;
    public float waitBeforeCountinueTime;
    private float waitBeforeCountinueTimer;

    public GameObject guide;
    public float showGuideWait;
    private float showGuideTimer;
    private bool showGuideOnce;

    public GameObject heart;
    public Sprite heartuh1;
    public Sprite heartuh2;
    public Sprite heartuh3;
    public Sprite hearthappy;

    public float solvedAsLastTime;
    private float solvedAsLastTimer;

    /// <summary>
    /// pl1 to pl8 record which of the eight timed sounds have already played in the current idle
    /// stretch.
    /// </summary>
    private bool pl1;
    private bool pl2;
    private bool pl3;
    private bool pl4;
    private bool pl5;
    private bool pl6;
    private bool pl7;
    private bool pl8;
    // Use this for initialization
    void Start () {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        sm = GameObject.Find("SoundMaster").GetComponent<SoundMaster>();

        ui.SetActive(true);
        uiIngame.SetActive(true);
        timerText.GetComponent<Text>().text = timeLimit.ToString();
        startTL = timeLimit;


        // Restart puts the spoon back here; until Start runs this stays zero.
        startSpoonPos = spoon.transform.position;

        // With pukTransformDuration 5 and 4 pieces this gives 1 second, so pieces turn after 1, 2,
        // 3 and 4 idle seconds, and the last one falls before the full duration.
        pukInterval = pukTransformDuration / (ceralsList.Count+1);
    }

    // Update is called once per frame
    void Update () {
        // Once mg1Solved is set, later days skip play entirely and take the else branch at the
        // bottom, which only waits for a click to move on.
        if(!gm.mg1Solved){
            if(showGuideOnce){
                 if(!solved){
                    //Start real game
                    if(timeLimit > 0)
                    {
                        //Raushauen
                        if(moveSpoon){
                            MoveSpoon();
                        }

                        //Input = Raushauen + Suppe "rausstampfen" + Benachrichtigung über Suppenrausstampf-Beginn
                        if(Input.GetKeyDown(KeyCode.Mouse0)){
                            counter++;

                            moveSpoon = true;

                            startPukTimer = 0;
                            transformBack = true;
                        }else{
                            startPukTimer += Time.deltaTime;
                        }
                        
                        //Reihenfolge: Benachrichtigung Rausstampfbeginn -> Planung Rausstampf -> Ende Benachrichtigung Rausstampfen
                        //Pukentransform
                        if(startPukTimer >= startPuksTime && !transformBack){
                            // This runs on every idle frame past the threshold, so the idle timer
                            // itself is not reset when pieces start turning.
                            PukTransform();
                        }

                        if(transformBack){
                            PukBackTransform();
                        }

                        //Time & Counter
                        cpsGes.GetComponent<Text>().text = counter.ToString();

                        timer += Time.deltaTime;
                        secondTimer += Time.deltaTime;

                        // The remainder past one second is discarded when secondTimer is set to 0,
                        // so each displayed second lasts at least one real second.
                        if(secondTimer >= 1){
                            timeLimit--;
                            timerText.GetComponent<Text>().text = timeLimit.ToString();

                            secondTimer = 0;
                        }

                        // The instruction hides after the eleventh click.
                        if(counter > 10){
                            introstruction.SetActive(false);
                        }
                    }else{
                        // Fin is called every frame once time is out: it scores once, then keeps
                        // waiting for a click.
                        Fin();
                    }
                }else{       
                    //Solved visualisation...
                    
                    showSolvedTimer += Time.deltaTime;

                    if(showSolvedTimer >= showSolvedTime){
                        uiIngame.SetActive(false);

                        waitAfterSolvedTimer += Time.deltaTime;

                        if(waitAfterSolvedTimer >= waitAfterSolvedTime){
                            //Show options, what to so (the last)
                            if(gm.mg2Solved && gm.mg3Solved){
                                solvedAsLastTimer += Time.deltaTime;

                                spoon.SetActive(false);
                                heart.GetComponent<SpriteRenderer>().sprite = hearthappy;
                                solvedContinue.SetActive(true);

                                if(solvedAsLastTimer >= solvedAsLastTime && Input.GetKeyDown(KeyCode.Mouse0)){
                                    solvedContinue.SetActive(false);
                                    gm.mg1Solved = true;
                                    Continue();
                                }
                            }else{
                                //Input for Mutter's heart = solved -> Next Game
                                gm.mg1Solved = true;
                                Continue();
                            }
                            
                        }
                    }
                }
            }else{
                //Show Guide
                guide.SetActive(true);
                showGuideTimer += Time.deltaTime;

                // The guide needs showGuideWait seconds plus a click; Restart never clears
                // showGuideOnce, so the guide appears only in the first round.
                if(showGuideTimer >= showGuideWait && Input.GetKeyDown(KeyCode.Mouse0)){
                    guide.SetActive(false);
                    showGuideOnce = true;
                }

            }
        }else{
            //Solved last MG -> Step to next mini game after Visualisation...
            spoon.SetActive(false);
            heart.GetComponent<SpriteRenderer>().sprite = hearthappy;
            solvedContinue.SetActive(true);

            // This click works right away, with no wait timer, unlike the last-game path above.
            if(Input.GetKeyDown(KeyCode.Mouse0)){
                solvedContinue.SetActive(false);
                Continue();
            }
        }
	}

    /// <summary>
    /// Advances the idle-stretch timer, plays "mg1Puk" once in each of eight time windows, and
    /// turns the next unturned piece each time the timer passes another multiple of pukInterval.
    /// </summary>
    private void PukTransform(){
        pukTransformTimer += Time.deltaTime;

        float p1 = 0.58f;
        float p2 = 1.24f;
        float p3 = 1.68f;
        float p4 = 2.24f;
        float p5 = 3.26f;
        float p6 = 4.18f;
        float p7 = 4.28f;
        float p8 = 4.72f;

        // The else-if chain plays at most one sound per frame, and a window the timer jumps past
        // within a single frame plays no sound.
        if(pukTransformTimer > p1 && pukTransformTimer < p2 && !pl1){
            sm.PlayFX("mg1Puk");
            pl1 = true;
        }else if(pukTransformTimer >= p2 && pukTransformTimer < p3 && !pl2){
            sm.PlayFX("mg1Puk");
            pl2 = true;
        }else if(pukTransformTimer >= p3 && pukTransformTimer < p4 && !pl3){
            sm.PlayFX("mg1Puk");
            pl3 = true;
        }else if(pukTransformTimer >= p4 && pukTransformTimer < p5 && !pl4){
            sm.PlayFX("mg1Puk");
            pl4 = true;
        }else if(pukTransformTimer >= p5 && pukTransformTimer < p6 && !pl5){
            sm.PlayFX("mg1Puk");
            pl5 = true;
        }else if(pukTransformTimer >= p6 && pukTransformTimer < p7 && !pl6){
            sm.PlayFX("mg1Puk");
            pl6 = true;
        }else if(pukTransformTimer >= p7 && pukTransformTimer < p8 && !pl7){
            sm.PlayFX("mg1Puk");
            pl7 = true;
        }else if(pukTransformTimer >= p8 && !pl8){
            sm.PlayFX("mg1Puk");
            pl8 = true;
        }

        // The threshold grows with the count: with pukInterval 1, the first piece turns at 1 s and
        // the second at 2 s.
        if(pukTransformTimer >= (pukInterval * (pukTransformCounter + 1))){
            for (int i = 0; i < ceralsList.Count; i++)
            {
                // The name holds the state: a piece counts as turned while its name contains
                // "Puk", and only the first unturned one in list order is renamed and animated on
                // each crossing.
                if(!ceralsList[i].name.Contains("Puk")){
                    ceralsList[i].name = "Puk_" + i;

                    ceralsList[i].GetComponent<Animator>().SetBool("TransformPuk", true);
                    ceralsList[i].GetComponent<Animator>().SetBool("TransformBack", false);
                    ceralsList[i].GetComponent<Animator>().SetBool("Reset", false);

                    pukTransformCounter++;
                    break;
                }
            }

            // Reaching the list size here is the only way solved is set.
            if(pukTransformCounter == ceralsList.Count){
                solved = true;
            }
        }
    }

    /// <summary>
    /// Resets every cereal, the counter, pukTransformTimer and the sound flags, so the next idle
    /// spell turns them one per interval from the start again, with its sounds.
    /// </summary>
    private void PukBackTransform(){
        for (int i = 0; i < ceralsList.Count; i++)
        {
            // Only pieces whose names lack "Cerial", that is turned ones, get the back animation;
            // untouched pieces keep their current animator flags.
            if(!ceralsList[i].name.Contains("Cerial")){
                ceralsList[i].name = "Cerial" + i;

                ceralsList[i].GetComponent<Animator>().SetBool("TransformBack", true);
                ceralsList[i].GetComponent<Animator>().SetBool("TransformPuk", false);
                ceralsList[i].GetComponent<Animator>().SetBool("Reset", false);
            }
        }

        pukTransformCounter = 0;
        pukTransformTimer = 0;
        transformBack = false;

        pl1 = false;
        pl2 = false;
        pl3 = false;
        pl4 = false;
        pl5 = false;
        pl6 = false;
        pl7 = false;
        pl8 = false;
    }

    /// <summary>
    /// gm may not be set yet, because GameManager calls this before activating the object and so
    /// before Start can run.
    /// </summary>
    public void Restart(){
        if (gm == null){
            gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        }

        // Nothing is reset once mg1Solved is set; those days use the solved branch of Update.
        if(!gm.mg1Solved){
            // startTL is 0 until Start has run, and then the time limit is left as it is.
            if(startTL != 0){
                timeLimit = startTL;
            }

            counter = 0;
            secondTimer = 0;
            timer = 0;

            ui.SetActive(true);
            uiIngame.SetActive(true);
            scoreBoard.SetActive(false);

            moveSpoon = false;

            finOnce = false;

            pukTransformCounter = 0;
            pukTransformTimer = 0;
            startPukTimer = 0;

            pl1 = false;
            pl2 = false;
            pl3 = false;
            pl4 = false;
            pl5 = false;
            pl6 = false;
            pl7 = false;
            pl8 = false;

            // loopCount has already been raised for the new day, so 2 is the second day and 3 the
            // third; other values leave the heart sprite unchanged.
            if(gm.loopCount == 2){
                heart.GetComponent<SpriteRenderer>().sprite = heartuh2;
            }else if(gm.loopCount == 3){
                heart.GetComponent<SpriteRenderer>().sprite = heartuh3;
				scoreBoard.transform.FindChild("Feed").GetComponent<Text>().text = "Don't you dare to let the milk get spoiled!";
            }

            // Unlike PukBackTransform, every piece is renamed and set to its Reset animation,
            // whatever its state.
            for (int i = 0; i < ceralsList.Count; i++)
            {
                ceralsList[i].name = "Cerial" + i;

                ceralsList[i].GetComponent<Animator>().SetBool("TransformBack", false);
                ceralsList[i].GetComponent<Animator>().SetBool("TransformPuk", false);
                ceralsList[i].GetComponent<Animator>().SetBool("Reset", true);
            }

            // spoons[0] is the resting sprite; MoveSpoon uses indices 1 to 3, so the list needs at
            // least four entries.
            spoon.GetComponent<SpriteRenderer>().sprite = spoons[0];

            if(startSpoonPos != Vector2.zero){
                spoon.transform.position = startSpoonPos;
            }
        }
    }

    /// <summary>
    /// ChangePhase("MG2") deactivates this object, and this game's in-game UI and score board are
    /// hidden afterwards.
    /// </summary>
    public void Continue(){
        gm.ChangePhase("MG2");

        uiIngame.SetActive(false);
        scoreBoard.SetActive(false);
    }

    private void Fin(){
        // finOnce limits scoring to once per round; Restart clears it.
        if(!finOnce){
            uiIngame.SetActive(false);
            scoreBoard.SetActive(true);

            scoreCPGes.GetComponent<Text>().text = counter.ToString();
            // Shows the previous best first; it is overwritten below if this round beats it.
            scoreCPGesHS.GetComponent<Text>().text = gm.highscoreM1_CPTotal.ToString();

            // Clicks per second over the time actually played, e.g. 45 clicks in 10.0 s gives 4.5;
            // the cps text is updated only when this beats the stored best.
            if((counter / timer) > gm.highscoreM1_CPS){
                gm.highscoreM1_CPS = (counter / timer);

                cps.GetComponent<Text>().text = (counter / timer).ToString();
            }

            if(counter > gm.highscoreM1_CPTotal){
                gm.highscoreM1_CPTotal = counter;

                scoreCPGesHS.GetComponent<Text>().text = counter.ToString();
            }

            finOnce = true;
        }

        waitBeforeCountinueTimer += Time.deltaTime;

        // The click is accepted only after waitBeforeCountinueTime seconds of Fin frames; the
        // timer is zeroed so the next round waits again.
        if (waitBeforeCountinueTimer >= waitBeforeCountinueTime && Input.GetKeyDown(KeyCode.Mouse0))
        {
            Continue();
            waitBeforeCountinueTimer = 0;
        }
    }

    /// <summary>
    /// Plays one swing: out to endPos, where a random sprite and the spoon sound mark the hit, then
    /// back to startPos with the resting sprite, after which moveSpoon is cleared. Clicks during a
    /// swing keep moveSpoon set but do not restart the current leg.
    /// </summary>
    private void MoveSpoon(){
        if(toStart){
            //=> To start
            spoon.transform.position = Vector3.MoveTowards(spoon.transform.position, startPos, spoonSpeed * Time.deltaTime);

            if (Vector2.Distance(spoon.transform.position, startPos) < 0.1f)
            {
                toStart = false;
                moveSpoon = false;

                spoon.GetComponent<SpriteRenderer>().sprite = spoons[0];
            }
        }else{
            spoon.transform.position = Vector3.MoveTowards(spoon.transform.position, endPos, spoonSpeed * Time.deltaTime);

            if (Vector2.Distance(spoon.transform.position, endPos) < 0.1f)
            {
                toStart = true;

                // The integer overload of Random.Range excludes its maximum, so r is 1, 2 or 3.
                int r = Random.Range(1, 4);
                spoon.GetComponent<SpriteRenderer>().sprite = spoons[r];
                sm.PlayFX("mg1Spoon");
            }
        }
    }
}
