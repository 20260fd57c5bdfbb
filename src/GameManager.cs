/*
 * Sequences the game by switching phase objects on and off: Intro, then a day loop of MG1, MG2 and
 * MG3, and finally Ending once all three solved flags are set. MiniGame1 calls ChangePhase to move
 * on and writes its high scores and solved flag here. Between days a day counter is shown for
 * showDayCountTime seconds, after which Update restarts MG1 or starts the Ending.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public string curPhase;
    public GameObject Intro;
    public GameObject MG1;
    public GameObject MG2;
    public GameObject MG3;
    public GameObject Ending;
    public GameObject Fin;

    //Highscores
    public float highscoreM1_CPTotal;
    public float highscoreM1_CPS;

    public float highscoreM2_ScorePoints;
    public int highscoreM2_AnsweredCount;

    public float highscoreM3_ScorePoints;
    public int highscoreM3_ComboCount;

    //Day-Loop
    public int loopCount;

    //Solved
    public bool mg1Solved;
    public bool mg2Solved;
    public bool mg3Solved;

    public GameObject dayCounter;
    public float showDayCountTime;
    private float showDayCountTimer;
    private bool showDayCount;

    private bool endOnce;

    // Use this for initialization
    void Start () {
        ChangePhase("Intro");
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.LeftControl))
        {
            Debug.Break();
        }

		if(showDayCount)
        {
            showDayCountTimer += Time.deltaTime;
            if(showDayCountTimer >= showDayCountTime)
            {
                dayCounter.SetActive(false);

                // In the ending branch showDayCount is never cleared, so this check passes every
                // later frame; endOnce keeps Ending from being requested again.
                if(mg1Solved && mg2Solved && mg3Solved)
                {
                    if (!endOnce)
                    {
                        ChangePhase("Ending");
                        endOnce = true;
                    }
                }else{
                    // showDayCount is still true here, so ChangePhase takes its else path, which
                    // clears it, counts the new day and starts MG1.
                    ChangePhase("MG1");
                }
            }

        }
	}

    public void ChangePhase(string phase)
    {
        switch (phase){
            case "Intro":
                Intro.SetActive(true);
                break;

            case "MG1":
                Intro.SetActive(false);

                MG2.SetActive(false);
                MG3.SetActive(false);

                // The first call (loopCount 0) skips the counter, sets loopCount to 1 and starts
                // MG1. Later calls with no counter showing only display "Day loopCount+1", e.g.
                // loopCount 1 shows "Day 2", and Update's second call, once the counter has been
                // shown long enough, starts MG1.
                if(loopCount >= 1 && !showDayCount){
                    dayCounter.SetActive(true);
                    dayCounter.transform.FindChild("Text").GetComponent<Text>().text = "Day " + (loopCount+1);
                    showDayCount = true;
                }else{
                    loopCount++;
                    showDayCountTimer = 0;
                    showDayCount = false;

                    // Restart runs before MG1 is activated, so MiniGame1 must cope with its own
                    // Start not having run yet.
                    MG1.GetComponent<MiniGame1>().Restart();
                    MG1.SetActive(true);
                }

                
                break;

            case "MG2":
                MG1.SetActive(false);
                MG2.SetActive(true);

                MG3.SetActive(false);

                MG2.GetComponent<MiniGame2>().Restart();

                Cursor.SetCursor(null, Vector2.zero, CursorMode.ForceSoftware);

                break;

            case "MG3":
                MG1.SetActive(false);
                MG2.SetActive(false);

                MG3.SetActive(true);

                MG3.GetComponent<MiniGame3>().Restart();

                break;

            case "Ending":
                Ending.SetActive(true);
                break;

            case "Fin":
                Fin.SetActive(true);
                break;

            default:
                break;
        }
    }
}
