using UnityEngine;

public class Skills : MonoBehaviour {
	// EXPLOSION: the character's explosion (prefab "Prefabs/CharacterExplosion", tag "Explosion").
	public enum SkillActivated{NONE,EXPLOSION};

	public SkillActivated currentSkill;

	public void SetSkill (SkillActivated newSkill){
		currentSkill = newSkill;
	}
}
