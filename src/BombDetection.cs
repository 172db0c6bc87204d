/*
 * On the first Player trigger contact, pushes the player away, plays the explosion animation,
 * hides this sprite and its parent's sprite after 0.3 s, and destroys the parent about 3.5 s
 * later.
 */
using UnityEngine;
using System.Collections;

public class BombDetection : MonoBehaviour {

	private bool alreadyExploded = false;

	IEnumerator OnTriggerEnter2D (Collider2D other){
	
		if (other.gameObject.tag ==  "Player" && !alreadyExploded){
			// Set before the first yield, so overlaps during the waits are ignored.
			alreadyExploded = true;
			GameObject player = other.gameObject;
			// The player is pushed away from the bomb.
			player.GetComponent<Rigidbody2D>().AddForce((player.transform.position - transform.position)*10000);
			GetComponent<Animator>().SetBool("ExplodeOnce",true);
			yield return new WaitForSeconds(0.3f);
			GetComponent<SpriteRenderer>().enabled = false;
			transform.parent.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			yield return new WaitForSeconds(3);
			Destroy (transform.parent.gameObject, 0.5f);
		}

	}
}
