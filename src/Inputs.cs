using UnityEngine;

public class Inputs : MonoBehaviour {

	public float horizontalMove, verticalMove, jumpMove;
	public bool lookChar, lookMap,lookNewMap;
	public bool skill;
	public bool canMove;

	// Update is called once per frame
	void Update () {
		// Input is read while alive or while canMove is set; otherwise every axis is zeroed so a
		// dead player stays still.
		if (!GetComponent<Die>().isDead || canMove) {//Si le code me permet de bouger
			horizontalMove = Input.GetAxis ("Horizontal");
			verticalMove = Input.GetAxis ("Vertical");
			jumpMove = Input.GetAxis ("Jump");
			skill = Input.GetKey (KeyCode.LeftShift);
		} else {
			horizontalMove = 0;
			verticalMove = 0;
			jumpMove = 0;
			skill = false;
		}

		// Read even when dead, so the map view can still be toggled.
		lookMap = Input.GetKeyDown (KeyCode.P);
	}
}
