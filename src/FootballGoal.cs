using UnityEngine;

public class FootballGoal : MonoBehaviour {
    public bool goal;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Matches by object name, so the ball object must be named exactly "Ball"; goal stays true
    /// until something else clears it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.name == "Ball"){
            goal = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        
    }
}
