/*
 * Drifts the ball inside a rectangle, choosing a new random direction every 0.5 to 1.5 seconds and
 * bouncing off the edges, until flyToGoal is set; then it heads straight for goalPos at
 * goalFlySpeed units per second. Setting over freezes it in either mode, and Reset returns it to
 * its start position and cancels the flight.
 */
using UnityEngine;

public class FootballBall : MonoBehaviour {
    public float maxX;
    public float minX;
    public float maxY;
    public float minY;
    public float moveSpeed;

    private float tChange;
    private float tChangetimer;
    private float randomX;
    private float randomY;

    public bool flyToGoal;
    public Vector2 goalPos;
    public float goalFlySpeed;

    private Vector2 orgPos;

    public bool over = false;

    // Use this for initialization
    void Start () {
        orgPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if(!over){
            if (!flyToGoal)
            {
                tChangetimer += Time.deltaTime;

                if (tChangetimer >= tChange)
                {
                    randomX = Random.Range(-2f, 2f);
                    randomY = Random.Range(-2f, 2f);
                    // Each axis is drawn from -2 to 2, so speed varies with the pick: (2, 2)
                    // covers about 2.83 times moveSpeed per second, while (0.1, 0) barely moves.
                    tChange = tChangetimer + Random.Range(0.5f, 1.5f);
                }

                transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

                if (transform.position.x >= maxX || transform.position.x <= minX)
                {
                    randomX = -randomX;
                }

                if (transform.position.y >= maxY || transform.position.y <= minY)
                {
                    randomY = -randomY;
                }

                transform.position = new Vector2(Mathf.Clamp(transform.position.x, minX, maxX), Mathf.Clamp(transform.position.y, minY, maxY));
            }
            else
            {
                // The flight is not clamped, so goalPos may lie outside the rectangle.
                transform.position = Vector3.MoveTowards(transform.position, goalPos, goalFlySpeed * Time.deltaTime);
            }
        }
	}

    /// <summary>
    /// Clearing goalPos and flyToGoal here means a new goal target must be set before the next
    /// flight.
    /// </summary>
    public void Reset()
    {
        if (orgPos != Vector2.zero)
        {
            transform.position = orgPos;
        }

        flyToGoal = false;
        goalPos = Vector2.zero;
    }
}
