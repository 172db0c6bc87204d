/*
 * Holds the point count that GUIScore formats into the score text.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public int points;
}
