/*
 * Moves a bullet left or right in local space at speed units per second and destroys it once it
 * has existed for five seconds.
 */
using UnityEngine;

public class BulletTrajectory : MonoBehaviour {
	public enum Direction{right,left,none};
	public Direction actualDirection;
	
	public float speed = 3.0f;

	/// <summary>
	/// While this is false, the lifetime timer resets every frame, so the bullet is never destroyed
	/// by age.
	/// </summary>
	bool isGoingToBeDestroyed = true;

	float existenceTime;
	// Update is called once per frame
	void Update () {
		if (actualDirection == Direction.right) {
			transform.Translate (Vector2.right * speed * Time.deltaTime);
		}
		else if (actualDirection == Direction.left){
			transform.Translate(- Vector2.right * speed * Time.deltaTime);
		}


		existenceTime += Time.deltaTime;

		if (existenceTime >= 5 && isGoingToBeDestroyed) {
			Destroy(gameObject);
		}
		else if (!isGoingToBeDestroyed){
			existenceTime = 0;
		}

	}
}
