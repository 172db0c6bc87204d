using UnityEngine;

public class GUIScore : MonoBehaviour {
	public GameObject player;

	// Reference Score
	private Score score ;

	// Use this for initialization
	void Awake () {

		//get ref the gameObject score
		score = player.GetComponent<Score>();
		}
	
	// Update is called once per frame
	void Update () {

		// Rebuilds the text every frame from the player's Score points.
		transform.guiText.text = "Score : " +  score.points  ;



	}
}
