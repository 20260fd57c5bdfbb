/*
 * Toggles a frames-per-second readout with the F key, writing it to the Text on the same object
 * about every 0.3 seconds while shown and clearing the text when hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSView : MonoBehaviour {
    private bool showFPS;
    private Text fps;
    private float fpsTimer;
	// Use this for initialization
	void Start () {
        fps = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F) && !showFPS)
        {
            showFPS = true;
        }else if(Input.GetKeyDown(KeyCode.F) && showFPS){
            showFPS = false;
            fps.text = string.Empty;
        }

        if(showFPS){
            fpsTimer += Time.deltaTime;

            if (fpsTimer > 0.3f)
            {
                // Shows the rate of the current frame only, not an average over the 0.3 seconds,
                // e.g. a delta of 0.016 s prints "62.5".
                fps.text = string.Format("{0:#,0.0}", 1 / Time.deltaTime);
                fpsTimer = 0;
            }
        }
	}
}
