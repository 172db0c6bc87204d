using UnityEngine;

public class PlateformCorde : MonoBehaviour {

	private float currentTime;
	private float timeFalling = 1;
	
	// Update is called once per frame
	void Update () {
		// Once every child (rope) is gone, a body with gravity 10 and fixed angle is added so the
		// platform falls.
		if (transform.childCount == 0 && !gameObject.rigidbody2D) { //Check si on peut tomber
			gameObject.AddComponent<Rigidbody2D>(); //Ajout du FALLING
			rigidbody2D.gravityScale = 10;
			rigidbody2D.fixedAngle = true;
		} else if(gameObject.rigidbody2D && currentTime < timeFalling) {//time before falling
			currentTime += Time.deltaTime;
		} else if(currentTime > timeFalling && gameObject.rigidbody2D){ //On applique la kinematic
			gameObject.rigidbody2D.isKinematic = true;
		}
	}
}
