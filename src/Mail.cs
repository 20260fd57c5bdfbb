/*
 * Handles one mail of the second mini game. Answer adds polite or very polite points and an
 * answered count to MiniGame2 and replaces the two reply buttons with the matching answer. Close
 * marks it done at once. Once answered for showAnswerTime seconds, the mail frees its spawn slot,
 * removes itself from MiniGame2's mail list and destroys its object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mail : MonoBehaviour {

    private MiniGame2 mg2;
    public float scorePoints;
    public float scorePointsVery;
    public float showAnswerTime;
    private float showAnswerTimer;
    private bool answered;
    
	// Use this for initialization
	void Start () {
        mg2 = GameObject.Find("MiniGame2").GetComponent<MiniGame2>();
	}
	
	// Update is called once per frame
	void Update () {
		if(answered){
            showAnswerTimer += Time.deltaTime;

            if(showAnswerTimer >= showAnswerTime){
                //Check child index, empty spawn Place -> MiniGame2 remove Mail from List
                int meID = this.gameObject.GetInstanceID();
                for (int i = 0; i < mg2.mails.Count; i++)
                {
                    if (meID == mg2.mails[i].GetInstanceID())
                    {
                        for (int s = 0; s < mg2.spawnsPos.Count; s++)
                        {
                            // Matching uses exact float equality, so the mail must still sit
                            // exactly on the slot's x and y; the slot's z is then zeroed to mark
                            // it free.
                            if(transform.localPosition.x == mg2.spawnsPos[s].x && transform.localPosition.y == mg2.spawnsPos[s].y)
                            {
                                //Free for spawn again
                                mg2.spawnsPos[s] = new Vector3(mg2.spawnsPos[s].x, mg2.spawnsPos[s].y, 0);
                            }
                        }

                        mg2.mails.Remove(mg2.mails[i]);
                        Destroy(gameObject);
                    }
                }

                
            }
        }
	}

    public void Close()
    {
        answered = true;
        // A timer far beyond any showAnswerTime makes the next Update remove the mail without
        // waiting and without adding points.
        showAnswerTimer = 99999;
    }

    public void Answer(bool veryPolite)
    {
        mg2.scoreCounter++;
        transform.FindChild("Polite").gameObject.SetActive(false);
        transform.FindChild("Very Polite").gameObject.SetActive(false);

        if (veryPolite)
        {
            mg2.scorePoints += scorePointsVery;
            transform.FindChild("AnswerVery").gameObject.SetActive(true);
        }else{
            mg2.scorePoints += scorePoints;
            transform.FindChild("Answer").gameObject.SetActive(true);
        }

        answered = true;
    }
}
