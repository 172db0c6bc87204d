/*
 * Drifts a cloud along dir at speed units per second once goToTheSky is set. The setter schedules
 * destruction after timeBeforeDie seconds, and only on the first true.
 */
using UnityEngine;

public class MoveCloud : MonoBehaviour {

	public float speed = 10;
	public float timeBeforeDie = 2;

	public Vector2 dir;

	private bool _goToTheSky = false;

	public bool goToTheSky {
		get{
			return _goToTheSky;
		}
		set{
			if(value && !_goToTheSky){
				Destroy (gameObject,timeBeforeDie); 
				_goToTheSky = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (_goToTheSky) {
						transform.position += new Vector3 (dir.x, dir.y, 0) * speed * Time.deltaTime;
				}
		}
	

}
