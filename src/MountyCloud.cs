/*
 * Releases groups of clouds held as children: each group's MoveCloud children are sent skyward,
 * and the group is then detached and destroyed after 10 s.
 */
using UnityEngine;

public class MountyCloud : MonoBehaviour {
	public bool throwChild(){
		if (this.transform.childCount == 0) {
						return false;
				}
		foreach (Transform t in this.transform.GetChild(0)){
			t.GetComponent<MoveCloud>().goToTheSky = true;
		}

		Destroy (this.transform.GetChild (0).gameObject,10);
		// Detaching makes the next GetChild(0) return the following group, so the loop in
		// throwAllChilds ends once none remain.
		this.transform.GetChild (0).parent = null;
		return true;
	}
	public bool throwAllChilds(){
		if(!throwChild ()){
			return false;
		}
		while(throwChild ()){
				}
		return true;
		
		}
	}
