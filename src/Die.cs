/*
 * Handles the player's death on touching a Press or DeadZone trigger. It plays the hurt sound and
 * a blood effect and stops the body. It then moves the camera to the trigger's cloud spot,
 * releases clouds and teleports the player to the respawn point. The trigger object's
 * ResSpotContainer supplies the cloud spot, the respawn point and an optional new skill. isDead
 * keeps the coroutine from running twice at once, and R clears it by hand.
 */
using UnityEngine;
using System.Collections;

public class Die : MonoBehaviour {

	public bool isDead = false;
	public GameObject hurtSound;
	public GameObject teleportSound;
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.R)){ //Fonction de secours si le personnage a le code ne se reset pas.
			isDead = false;
			GetComponent<Animator>().SetBool("Die",false);
		}
	}

	IEnumerator OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag ==  "Press" || other.gameObject.tag == "DeadZone") {

			if(!isDead){
				hurtSound.GetComponent<AudioSource>().audio.Play();
				isDead = true;
				GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/BloodDie"));
				ResSpotContainer ressSpot = other.gameObject.GetComponent<ResSpotContainer>();
				go.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				go.GetComponent<Animator>().SetBool("Die",true);
				go.transform.localScale= new Vector3(2.0f,2.0f,-10.0f);
				// Parenting the blood effect to the player makes it follow the body until it is
				// removed after 0.4 s.
				go.transform.parent = this.transform;
				Destroy(go,0.4f);
				this.GetComponent<Animator>().SetBool("Die",true);
				rigidbody2D.velocity = Vector2.zero;
				yield return new WaitForSeconds(1f);
				// When a new skill is granted, every cloud group is released and the camera
				// lingers for 3 s; otherwise only one group is released, with a 1 s wait.
				if(ressSpot.newSkill != Skills.SkillActivated.NONE){
					Debug.Log(new Vector3(ressSpot.spotCloud.position.x,ressSpot.spotCloud.position.y,30));
					// setState reads the z of 30 as the target orthographic size for the
					// LookNewMap view.
					Camera.main.transform.GetComponent<MoveCamera>().setState(MoveCamera.StateCam.LookNewMap, new Vector3(ressSpot.spotCloud.position.x,ressSpot.spotCloud.position.y,30));
					ressSpot.spotCloud.GetComponent<MountyCloud>().throwAllChilds();
					yield return new WaitForSeconds(3f);
				} else {
					Camera.main.transform.GetComponent<MoveCamera>().setState(MoveCamera.StateCam.LookNewMap, new Vector3(ressSpot.spotCloud.position.x,ressSpot.spotCloud.position.y,30));
					ressSpot.spotCloud.GetComponent<MountyCloud>().throwChild();
					yield return new WaitForSeconds(1f);
				}
				Vector3 res = ressSpot.spotRessurection.transform.position;
				GameObject resGO = (GameObject)Instantiate(Resources.Load("Prefabs/SpotAnimation"));
				resGO.transform.position = new Vector3(res.x, res.y, res.z);
				// isDead is cleared only after the waits, so Inputs keeps movement at zero until
				// the respawn unless canMove is set.
				isDead = false;
				GetComponent<Animator>().SetBool("Die",false);
				transform.position = new Vector3(res.x,res.y,res.z);
				if(ressSpot.newSkill != Skills.SkillActivated.NONE){
					GetComponent<Skills>().SetSkill(ressSpot.newSkill);
				}
				resGO.GetComponent<Animator>().SetBool("Resurection",true);
				teleportSound.GetComponent<AudioSource>().audio.Play();
				Destroy(resGO,0.5f);
			}
		} 
	}
}
