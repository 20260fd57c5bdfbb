/*
 * While go is set and goalHappens is clear, drifts the object inside a rectangle, picking a new
 * random direction every 0.5 to 1.5 seconds and bouncing off the edges. Reset puts it back where
 * it stood at Start.
 */
using UnityEngine;

public class FootballAgent : MonoBehaviour {
    public float maxX;
    public float minX;
    public float maxY;
    public float minY;
    public float moveSpeed;

    private float tChange;
    private float tChangetimer;
    private float randomX;
    private float randomY;

    private Vector2 orgPos;

    public bool goalHappens;
    public bool go;

	// Use this for initialization
	void Start () {
        orgPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(go && !goalHappens)
        {
            tChangetimer += Time.deltaTime;

            if (tChangetimer >= tChange)
            {
                randomX = Random.Range(-2f, 2f);
                randomY = Random.Range(-2f, 2f);
                // tChange is a deadline on the same running timer, so the next pick comes 0.5 to
                // 1.5 seconds after this one.
                tChange = tChangetimer + Random.Range(0.5f, 1.5f);
            }

            transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

            if(transform.position.x >= maxX || transform.position.x <= minX)
            {
                randomX = -randomX;
            }

            if (transform.position.y >= maxY || transform.position.y <= minY)
            {
                randomY = -randomY;
            }

            // Reversing alone can leave it past an edge for a frame, so the position is also
            // clamped back inside.
            transform.position = new Vector2(Mathf.Clamp(transform.position.x, minX, maxX), Mathf.Clamp(transform.position.y, minY, maxY));
        }
	}

    public void Reset()
    {
        // orgPos is still zero before Start has run, so the position is then left as it is.
        if (orgPos != Vector2.zero)
        {
            transform.position = orgPos;
        }
    }
}
