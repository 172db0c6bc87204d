/*
 * On Start, begins an endless, linear back-and-forth iTween motion after delay seconds, with each
 * leg taking time seconds. Without endTransform, the platform moves distance along x or y
 * according to direction; with it, the platform moves toward endTransform's position.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	// Vertical ou Horizontal MouvmentBase
	public enum Direction{horizontal,vertical};

	public Direction direction;
	public Transform endTransform;
	public float distance = 10.0f;
	public float time = 2.0f;
	
	public float delay = 0.5f;
	
	
	
	// Use this for initialization
	void Start () {
		if (endTransform == null) {
			if (direction == Direction.horizontal) {
				// MoveAdd takes an offset: the platform travels distance from where it stands.
				iTween.MoveAdd (gameObject, 
				                iTween.Hash ("x", distance, 
				             "time", time, 
				             "looptype", iTween.LoopType.pingPong, 
				             "easetype", iTween.EaseType.linear, 
				             "delay",delay
				             ));
			} else {
				iTween.MoveAdd (gameObject, 
				                iTween.Hash ("y", distance, 
				             "time", time, 
				             "looptype", iTween.LoopType.pingPong, 
				             "easetype", iTween.EaseType.linear, 
				             "delay",delay
				             ));
			}
		} else {
			// endTransform.position is read only here, so moving it later does not change the
			// route; pingPong brings the platform back to its start point.
			iTween.MoveTo (gameObject, 
			               iTween.Hash ("position", endTransform.position, 
			             "time", time, 
			             "looptype", iTween.LoopType.pingPong, 
			             "easetype", iTween.EaseType.linear, 
			             "delay",delay
			             ));
		}
	}
}
