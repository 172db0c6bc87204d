using UnityEngine;
using Xunit;

// The stand-in holds one static scene: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest () { Engine.Clear (); }

	protected static GameObject Place (float x, float y, string tag = "Untagged") {
		GameObject go = new GameObject (tag);
		go.tag = tag;
		go.transform.position = new Vector3 (x, y, 0);
		return go;
	}

	// Frames of 1/60 s.
	protected static void Run (float seconds) {
		for (int frame = 0; frame < seconds * 60 - 0.5f; frame++) Engine.Step (1 / 60f);
	}

	// What Unity's physics hands to OnCollision...2D: the other object and the contact point.
	protected static Collision2D Contact (GameObject other, float x, float y) {
		return new Collision2D { gameObject = other, contacts = new[] { new ContactPoint2D { point = new Vector2 (x, y) } } };
	}
}
