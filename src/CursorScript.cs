using UnityEngine;

/// <summary>
/// Pins this object to the mouse each frame, shifted by diff; mouse coordinates are in screen
/// pixels, so this suits objects placed in screen space such as UI.
/// </summary>
public class CursorScript : MonoBehaviour {
	public Vector2 diff;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector2(Input.mousePosition.x + diff.x, Input.mousePosition.y + diff.y);
	}
}
