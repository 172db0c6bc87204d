/*
 * Moves an arrow along world x at speed units per second and destroys it on its first collision,
 * taking a Corde object with it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public LayerMask listColl;
	public float speed;

	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(speed,0,0) * Time.deltaTime;
	}

	void OnCollisionEnter2D (Collision2D col){
		if (col.transform.tag == "Corde") {
			Destroy(col.gameObject);
		}
		Destroy (this.gameObject);
	}
}
