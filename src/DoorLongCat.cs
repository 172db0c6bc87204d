/*
 * When hit by an Explosion trigger, makes the door's rigidbody dynamic and pushes it. It also
 * plays a 0.4 s explosion effect attached to the door and destroys the door after 0.7 s.
 */
using UnityEngine;

public class DoorLongCat : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag ==  "Explosion") {
			rigidbody2D.isKinematic = false;
			// The door is pushed away from the explosion.
			rigidbody2D.AddForce((transform.position - other.transform.position)*100);
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/CharacterExplosion"));
			go.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
			go.GetComponent<Animator>().SetBool("Explode",true);
			go.transform.localScale= new Vector3(10f,10f,-10f);
			go.transform.parent = this.transform;
			Destroy(go,0.4f);
			Destroy(this.gameObject,0.7f);
		}
	}
}
