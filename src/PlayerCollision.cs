using UnityEngine;
using System.Collections.Generic;

public class PlayerCollision : MonoBehaviour {

	//Bool
	public bool grounded;

	//Float
	public float groundRadius = 0.2f;

	//Dic
	private Dictionary<string, int> dicColl = new Dictionary<string, int>();
	
	//Transform
	public Transform groundCheck;
	
	//LayerMask
	public LayerMask whatIsGround;

	//Bool touch
	public bool touchTop;
	public bool touchBot;
	public bool touchLeft;
	public bool touchRight;
	private Inputs playerInputs;
	private Skills playerSkills;
	
	//Time pour les collisions
	private float timeLeft;
	private float timeRight;
	private float timeTop;
	private float timeBot;
	
	bool test = false;
	// Use this for initialization
	void Start () {
		playerInputs = GetComponent<Inputs>();
		playerSkills = GetComponent<Skills>();
	}
	
	
	void FixedUpdate(){
		// Grounded is an overlap circle against whatIsGround at the groundCheck position.
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius,whatIsGround);
		GetComponent<Animator>().SetBool("Grounded", grounded);
		// Jumping or leaving the ground unparents the player so a carrying platform stops moving
		// it.
		if (GetComponent<Inputs>().jumpMove != 0 || !grounded) { //Si le perso veut jump et haut apres le platefromme DL comme il est kinematic
			transform.parent = null;								  //alors il est toujours en monvement sur la platefromme hors on l'enleve
		}															  
	}
	
	
	void Update(){
		// Bottom contact comes from the ground check, not from the dictionary.
		touchBot = grounded;
		// Each side stays marked for 0.1 s after its last contact, which smooths over contacts
		// that flicker.
		if(timeLeft > 0.1){//Si le temps depasse un certaine, on remove le key du dio
			dicColl.Remove("left");
		}else{
			timeLeft+=Time.deltaTime;
		}
			if(timeRight > 0.1){
			dicColl.Remove("right");
		}else{
			timeRight+=Time.deltaTime;
		}
			if(timeTop > 0.1){
			dicColl.Remove("top");
		}else{
			timeTop+=Time.deltaTime;
		}
			if(timeBot > 0.1){
			dicColl.Remove("bot");
		}else{
			timeBot+=Time.deltaTime;
		}
		int test;
		touchLeft = dicColl.TryGetValue("left",out test);
		touchRight = dicColl.TryGetValue("right",out test);
		touchTop = dicColl.TryGetValue("top",out test);		
	}
		
	void OnCollisionEnter2D (Collision2D coll){
		// Objects already stored under a side only refresh that side's timer; they are not
		// reclassified.
		if (!dicColl.ContainsValue(coll.gameObject.GetInstanceID())) { //Si l'objet contacter n'est pas actuellement dans le dico
			
			// The first contact point relative to the player's centre decides the side.
			Vector2 collsionPoint = (coll.contacts[0].point - new Vector2(transform.position.x, transform.position.y) );
			
			// A horizontal offset smaller than half the box width counts as top or bottom,
			// otherwise as left or right.
			if(Mathf.Abs(collsionPoint.x) < (transform.GetComponent<BoxCollider2D>()).size.x/2){//On regarde si la collision est vers laxe x ou y
				if(collsionPoint.y > 0){
					if(dicColl.ContainsKey("top")){//Et on add en fonction du sens
						dicColl["top"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("top",coll.gameObject.GetInstanceID());
					}
					timeTop = 0;//Le  temps est reset pour que le personnage se souviennt qu'il a toucher
				}else{
					if(dicColl.ContainsKey("bot")){
						dicColl["bot"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("bot",coll.gameObject.GetInstanceID());
					}
					timeBot = 0;
				}
			}else{
				if(collsionPoint.x > 0){
					if(dicColl.ContainsKey("right")){
						dicColl["right"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("right",coll.gameObject.GetInstanceID());
					}
					timeRight = 0;
				}else{
					if(dicColl.ContainsKey("left")){
						dicColl["left"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("left",coll.gameObject.GetInstanceID());
					}
					timeLeft = 0;
				}
			}
		} else {
			int value ; 
			if(dicColl.TryGetValue("top", out value) && value == coll.gameObject.GetInstanceID()){
				timeTop = 0;
			}
			if(dicColl.TryGetValue("right", out value) && value == coll.gameObject.GetInstanceID()){
				timeRight = 0;
			}
			if(dicColl.TryGetValue("left", out value) && value == coll.gameObject.GetInstanceID()){
				timeLeft = 0;
			}
			if(dicColl.TryGetValue("bot", out value) && value == coll.gameObject.GetInstanceID()){
				timeBot = 0;
			}
		}
	}
	
	/// <summary>
	/// Same classification as on enter, so contacts that begin before tracking are picked up too.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll){
		if (!dicColl.ContainsValue(coll.gameObject.GetInstanceID())) {
			
			Vector2 collsionPoint = (coll.contacts[0].point - new Vector2(transform.position.x, transform.position.y) );
			
			if(Mathf.Abs(collsionPoint.x) < (transform.GetComponent<BoxCollider2D>()).size.x/2){
				if(collsionPoint.y > 0){
					if(dicColl.ContainsKey("top")){
						dicColl["top"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("top",coll.gameObject.GetInstanceID());
					}
					timeTop = 0;
				}else{
					if(dicColl.ContainsKey("bot")){
						dicColl["bot"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("bot",coll.gameObject.GetInstanceID());
					}
					timeBot = 0;
				}
			}else{
				if(collsionPoint.x > 0){
					if(dicColl.ContainsKey("right")){
						dicColl["right"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("right",coll.gameObject.GetInstanceID());
					}
					timeRight = 0;
				}else{
					if(dicColl.ContainsKey("left")){
						dicColl["left"] = coll.gameObject.GetInstanceID();
					}else{
						dicColl.Add("left",coll.gameObject.GetInstanceID());
					}
					timeLeft = 0;
				}
			}
		} else {
			int value ; 
			if(dicColl.TryGetValue("top", out value) && value == coll.gameObject.GetInstanceID()){
				timeTop = 0;
			}
			if(dicColl.TryGetValue("right", out value) && value == coll.gameObject.GetInstanceID()){
				timeRight = 0;
			}
			if(dicColl.TryGetValue("left", out value) && value == coll.gameObject.GetInstanceID()){
				timeLeft = 0;
			}
			if(dicColl.TryGetValue("bot", out value) && value == coll.gameObject.GetInstanceID()){
				timeBot = 0;
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D coll){
		if (dicColl.ContainsValue(coll.gameObject.GetInstanceID())) {//Exit on remove
			int value;
			// Only the sides whose stored id is this object are cleared; a side since taken by
			// another object stays.
			if(dicColl.TryGetValue("top", out value) && value == coll.gameObject.GetInstanceID()){//Mais on remove que s'il a ce keyvalue
				dicColl.Remove("top");
			}
			if(dicColl.TryGetValue("right", out value) && value == coll.gameObject.GetInstanceID()){
				dicColl.Remove("right");
			}
			if(dicColl.TryGetValue("left", out value) && value == coll.gameObject.GetInstanceID()){
				dicColl.Remove("left");
			}
			if(dicColl.TryGetValue("bot", out value) && value == coll.gameObject.GetInstanceID()){
				dicColl.Remove("bot");
			}
		}
	}
}
