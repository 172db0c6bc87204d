/*
 * Runs a menu of three sprite buttons. Each frame, a button shows its hover sprite (index 1) while
 * the mouse is over it, and a left click opens the credits, quits or loads NiveauFinal. A CREDIT
 * sorting order of 50 shows the credits; while it is 50 the buttons are ignored and Escape sets it
 * back to -50.
 */
using UnityEngine;

public class GuiBoutton : MonoBehaviour {
	public SpriteRenderer spCredit;
	public SpriteRenderer spQuit;
	public SpriteRenderer spPlay;
	
	public SpriteRenderer CREDIT;
	
	public Sprite[] spriteCr;
	public Sprite[] spriteQu;
	public Sprite[] spritePl;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CREDIT.sortingOrder == 50){
			if(Input.GetKeyDown(KeyCode.Escape)){
				CREDIT.sortingOrder = -50;
			}
			return;
		}
		if (isIn (spCredit)) {
			spCredit.sprite = spriteCr[1];
			if(Input.GetKeyDown(KeyCode.Mouse0)){
				CREDIT.sortingOrder = 50;
				// FAIRE APPRAITRE LE CREDIT :D
			}
		} else {
			spCredit.sprite = spriteCr[0];
			}
		if (isIn (spQuit)) {
			spQuit.sprite = spriteQu[1];
			if(Input.GetKeyDown(KeyCode.Mouse0)){
				Application.Quit();
			}
		} else {
			spQuit.sprite = spriteQu[0];
		}
		if (isIn (spPlay)) {
			spPlay.sprite = spritePl[1];
			if(Input.GetKeyDown(KeyCode.Mouse0)){
				Application.LoadLevel("NiveauFinal");
			}
		} else {
			spPlay.sprite = spritePl[0];
		}
	}
	
	/// <summary>
	/// Projects the collider's lower-left and upper-right corners at z 10 to screen space and tests
	/// that the mouse lies strictly between them; for example, size 2x1 at the origin gives corners
	/// (-1,-0.5) and (1,0.5).
	/// </summary>
	bool isIn(SpriteRenderer sr){
		Vector2 res = sr.transform.GetComponent<BoxCollider2D>().size/2;
		Vector3 a = Camera.main.WorldToScreenPoint(new Vector3(sr.transform.position.x-res.x,sr.transform.position.y-res.y,10));
		Vector3 b = Camera.main.WorldToScreenPoint(new Vector3(sr.transform.position.x+res.x,sr.transform.position.y+res.y,10));
		if(Input.mousePosition.x > a.x){
		 	if(Input.mousePosition.x < b.x){
				if(Input.mousePosition.y > a.y){
					if(Input.mousePosition.y < b.y){
						return true;
					}
				}
			}
		}
		return false;
	}
}
