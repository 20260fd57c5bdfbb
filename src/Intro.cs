using UnityEngine;

/// <summary>
/// Empty; the intro is controlled by GameManager.
/// </summary>
public class Intro : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
