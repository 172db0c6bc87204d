// Small replacement for the iTween tweening library: MoveAdd and MoveTo, linear and ping-pong,
// the only way MovingPlatform uses it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { pingPong };
	public enum EaseType { linear };

	Vector3 from, to;
	float time, delay, startTime;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// "x" or "y": the offset to move by.
	public static void MoveAdd (GameObject target, Hashtable args) {
		float x = args.ContainsKey ("x") ? (float)args["x"] : 0;
		float y = args.ContainsKey ("y") ? (float)args["y"] : 0;
		Move (target, target.transform.position + new Vector3 (x, y, 0), args);
	}

	// "position": the point to move to.
	public static void MoveTo (GameObject target, Hashtable args) {
		Move (target, (Vector3)args["position"], args);
	}

	static void Move (GameObject target, Vector3 to, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.position;
		tween.to = to;
		tween.time = (float)args["time"];
		tween.delay = (float)args["delay"];
		tween.startTime = Time.time;
	}

	// After the delay: from the start to the target in time seconds, then back, for ever.
	void Update () {
		float t = (Time.time - startTime - delay) / time;
		if (t < 0) return;
		t %= 2;
		transform.position = Vector3.Lerp (from, to, t <= 1 ? t : 2 - t);
	}
}
