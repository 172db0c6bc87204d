using UnityEngine;

public class ResSpotContainer : MonoBehaviour {
	public Skills.SkillActivated newSkill;
	// The zone's MountyCloud.
	public Transform spotCloud;
	// Where the player reappears.
	public Transform spotRessurection;
}
