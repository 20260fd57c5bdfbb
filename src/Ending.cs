/*
 * Eases the object's local position toward endPos at moveSpeed units per second, and once it is
 * within 0.1 units sets reachedPos, after which Update no longer moves it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ending : MonoBehaviour {
    public Vector2 endPos;
    public float moveSpeed;
    public bool reachedPos;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!reachedPos)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, endPos, moveSpeed * Time.deltaTime);

            if (Vector2.Distance(transform.localPosition, endPos) < 0.1f)
            {
                reachedPos = true;
            }
        }
	}

    
}
