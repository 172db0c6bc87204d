using UnityEngine;
using Xunit;

// The stand-in holds one static scene: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScoreTests {
	public ScoreTests () { Engine.Clear (); }

	[Fact]
	public void ShowsThePlayersPoints () {
		GameObject player = new GameObject ("player");
		player.AddComponent<Score> ().points = 7;
		GameObject text = new GameObject ("score");
		text.AddComponent<GUIText> ();
		text.AddComponent<GUIScore> ().player = player;
		Engine.Step (1 / 60f);
		Assert.Equal ("Score : 7", text.GetComponent<GUIText> ().text);
	}
}
