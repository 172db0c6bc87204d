using UnityEngine;

public class AnimSprite : MonoBehaviour {

	public float speed;
	private float currentTime;
	private float currOffX;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Offset drops by speed per second and jumps back to 2 once it reaches 1, so it stays
		// within (1, 2].
		currOffX -= Time.deltaTime*speed;
		transform.renderer.material.mainTextureOffset = new Vector2(currOffX,0);
		if(currOffX <= 1f){
			currOffX = 2f;
		}
	}
}
