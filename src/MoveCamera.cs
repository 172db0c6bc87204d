using UnityEngine;

public class MoveCamera : MonoBehaviour {
	
	public enum StateCam{
		LookChar,
		LookBottom,
		LookTop,
		LookMap,
		LookNewMap};
	
	public StateCam currentState;
	public float distLookAt = 5f;
	public float timeForRecenterAfterLookAt = 0.5f;
	public float distLookAtPlayer = 10f;
	public float distLookAtMap;
	public Vector2 begPosCamOnMap;
	public Vector2 endPosCamOnMap;
	public float speedOnMap;	
	public float timeCineNewArea;
	
	//Boolean
	public bool moveLerpON = false;

	//Vector 3
	private Vector3 oriPosCam;
	private Vector3 oriPosLerpCam;
	private Vector3 endPosLerpCam;
	private float currentTimeLerping = 0;
	private Transform transPlayer;
	private float oriZCam;
	private float endZCam;
	private Inputs scriptInput;
	private float currentTimeForCine;
	
	// Use this for initialization
	void Awake () {
		transPlayer = GameObject.FindGameObjectWithTag("Player").transform;
		camera.orthographicSize = distLookAtPlayer;
		scriptInput = transPlayer.GetComponent<Inputs>();
	}

	
	// Update is called once per frame
	void Update () {
		// Skipped when the player has no Inputs component, in which case the map can't be toggled.
		if (scriptInput) {//Pour le mode game editor si jamais jysuis avec le joueur on peut pas regarder la map je sais pas pk :/
			if(scriptInput.lookMap){
				setState(StateCam.LookMap, Vector3.zero);
			}
		} 
		// Follow target is the player at z -10; setState reads it for the lerp end, so it must be
		// set first.
		oriPosCam = new Vector3(transPlayer.position.x,transPlayer.position.y,-10);

		switch(currentState){
		case StateCam.LookBottom:
			camLerp ();
			break;
		case StateCam.LookTop:
			camLerp ();
			break;
		case StateCam.LookChar:
			camChar();	
			break;
		case StateCam.LookMap:
			camMap();
			break;
		case StateCam.LookNewMap:
			camNewArea();
			break;
	}

}
	
	
	/// <summary>
	/// Eases position and orthographic size over timeForRecenterAfterLookAt seconds; false once
	/// finished. With 0.5 s, after 0.25 s t is 0.5.
	/// </summary>
	bool camLerp(){//Check si la camera doit lerp, si rien a lerp return false
		if(moveLerpON){//regarde en haut en bas
			float currentTInter = currentTimeLerping/timeForRecenterAfterLookAt; //Va de 0.0 a 1 current/total ( voir plus bas )
			// t is clamped to 1 on the frame it passes 1, so the last step lands exactly on the
			// target.
			if(currentTInter > 1){//Si on a le moment total depasser, on lerp a 1 
				moveLerpON = false;
				currentTInter  = 1;
			}else{
				currentTimeLerping+=Time.deltaTime;
			}

			transform.position = Vector3.Lerp(oriPosLerpCam,endPosLerpCam,currentTInter);
			camera.orthographicSize = Mathf.Lerp(oriZCam, endZCam, currentTInter); // On fait un zoom ou un dezoom
			return true;
		}
		return false;
	}
	
	void camMap(){ // Regarde la map avec les fleche 
		if (!camLerp ()) { // Si rien a lerp on cam this
			// Moves with the arrow keys, then clamps to the map rectangle between begPosCamOnMap
			// and endPosCamOnMap.
			transform.position += new Vector3 (scriptInput.horizontalMove, scriptInput.verticalMove, 0) * Time.deltaTime * speedOnMap;  //On deplace la camera selon les fleches
			if(transform.position.x < begPosCamOnMap.x){ //On check si jamais on est pas out
				transform.position = new Vector3(begPosCamOnMap.x,transform.position.y,transform.position.z); // Si oui on fait contre la main
			}else if(transform.position.x > endPosCamOnMap.x){ 
				transform.position = new Vector3(endPosCamOnMap.x,transform.position.y,transform.position.z);
			}
			if(transform.position.y < begPosCamOnMap.y){
				transform.position = new Vector3(transform.position.x,begPosCamOnMap.y,transform.position.z);
			}else if(transform.position.y > endPosCamOnMap.y){
				transform.position = new Vector3(transform.position.x,endPosCamOnMap.y,transform.position.z);
			}
		}
	}
	
	void camNewArea(){ //Regarde la nouvelle map en temps limite
		if(!camLerp ()){//Si fini de lerp -> +++
			// The cinematic timer starts only after the lerp ends, so the full view lasts the lerp
			// plus timeCineNewArea.
			currentTimeForCine += Time.deltaTime;
			if(currentTimeForCine > timeCineNewArea){ //Check si le temps est depasser
				setState(StateCam.LookChar, Vector3.zero); //On repasse a lookChar
			}
		}
	}
	
	
	void camChar(){ //Cam look forward
		if (!camLerp ()) { //On check si rien a lerp
			transform.position = oriPosCam; //On set la pos camy
		}
	}
	
	/// <summary>
	/// nextPos is used only for LookNewMap: x and y give the target, z the orthographic size.
	/// </summary>
	public void setState (StateCam newState, Vector3 nextPos){//pos uniquement pour la state lookNewMap

		// Asking for the map twice toggles back to the character; any other repeat request is
		// ignored.
		if (newState == StateCam.LookMap && newState == currentState) {//Si on veut regarder la map mais qu'on viens de la regarder :
						newState = StateCam.LookChar;//On regarde le char
				} else if (newState == currentState) {//Si on veut regarder le meme chose on return
						return;
				}

		currentTimeLerping = 0; //Set time de lerp a 0
		// Each new state lerps from the current position and size, so a switch mid-lerp continues
		// smoothly.
		oriPosLerpCam = transform.position; //On update l'ancienne pos sur la nouvelle
		moveLerpON = true; //On indique qu'il y a eu du changement donc lerp
		oriZCam = camera.orthographicSize; //On back up la zoom sur l'ancien zoom
		currentState = newState; //On met bien a jour le state
		switch (newState) {
		case StateCam.LookBottom: //Select fonction selon new state
			endPosLerpCam = oriPosCam + new Vector3(0,-distLookAt,0); //La fin vectoriel de la cam depend du newState
			endZCam = distLookAtPlayer; //On dezoom si besoin
			break;
		case StateCam.LookTop:
			endPosLerpCam = oriPosCam + new Vector3(0,distLookAt,0);
			endZCam = distLookAtPlayer;
			break;
		case StateCam.LookChar:
			endPosLerpCam = oriPosCam;
			endZCam = distLookAtPlayer;
			break;
		case StateCam.LookMap:
			endPosLerpCam = new Vector3(0,0,-10);
			endZCam = distLookAtMap;
			break;
		case StateCam.LookNewMap:
			// The new-area view sits at z -100, unlike the -10 used elsewhere.
			endPosLerpCam = new Vector3(nextPos.x,nextPos.y,-100);
			endZCam = nextPos.z;
			currentTimeForCine = 0;
			break;
		}
	}
}
