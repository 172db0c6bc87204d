// The start: builds the pieces of one level as a scene file would hold them, then plays the
// engine's part on the stand-in engine for 6 seconds of frames.
using System;
using UnityEngine;

// Positions are world coordinates: the stubbed Transform stores world positions, so giving a
// parent afterwards leaves the object where it was put and only makes it follow the parent's later
// moves.
GameObject Place (string name, float x, float y, Transform parent = null) {
	GameObject go = new GameObject (name);
	go.transform.position = new Vector3 (x, y, 0);
	go.transform.parent = parent;
	return go;
}

GameObject player = Place ("player", 0, 5);
player.tag = "Player";
player.AddComponent<Inputs> ();
Die die = player.AddComponent<Die> ();
die.hurtSound = new GameObject ("hurt sound");
die.hurtSound.AddComponent<AudioSource> ();
die.teleportSound = new GameObject ("teleport sound");
die.teleportSound.AddComponent<AudioSource> ();
// The ground check sits half a unit below the player's centre and, as the player's child, moves
// with it.
player.AddComponent<PlayerCollision> ().groundCheck = Place ("ground check", 0, 4.5f, player.transform).transform;
player.AddComponent<Skills> ();
player.AddComponent<Score> ();
player.AddComponent<Animator> ();
// With the default gravity scale of 1 and nothing else acting on it, the body would fall from y 5
// to the zone's top edge at y -9 in about 1.7 s.
player.AddComponent<Rigidbody2D> ();
player.AddComponent<BoxCollider2D> ();

GameObject mainCamera = Place ("main camera", 0, 5);
mainCamera.tag = "MainCamera";
mainCamera.AddComponent<Camera> ();
MoveCamera moveCamera = mainCamera.AddComponent<MoveCamera> ();
moveCamera.timeCineNewArea = 2;

GameObject scoreText = Place ("score text", 0, 0);
scoreText.AddComponent<GUIText> ();
scoreText.AddComponent<GUIScore> ().player = player;

GameObject zone = Place ("death zone", 0, -10);
zone.tag = "DeadZone";
BoxCollider2D zoneBox = zone.AddComponent<BoxCollider2D> ();
zoneBox.size = new Vector2 (20, 2);
ResSpotContainer spot = zone.AddComponent<ResSpotContainer> ();
spot.newSkill = Skills.SkillActivated.EXPLOSION;
spot.spotRessurection = Place ("respawn spot", -5, 5).transform;
spot.spotCloud = Place ("cloud", 30, 0).transform;
spot.spotCloud.gameObject.AddComponent<MountyCloud> ();
// Each layer is a direct child of the cloud and holds two rising clouds, so the cloud's
// childCount, printed at the end, counts the layers left rather than the clouds.
for (int layer = 0; layer < 2; layer++) {
	Transform cloudLayer = Place ("cloud layer", 30, layer, spot.spotCloud).transform;
	Place ("cloud", 29, layer, cloudLayer).AddComponent<MoveCloud> ().dir = new Vector2 (0, 1);
	Place ("cloud", 31, layer, cloudLayer).AddComponent<MoveCloud> ().dir = new Vector2 (0, 1);
}

GameObject platform = Place ("moving platform", 10, 0);
platform.AddComponent<MovingPlatform> ().distance = 4;

bool wasInZone = false, wasDead = false;
// The 360 frames at 1/60 s each cover 6 seconds of game time.
for (int frame = 1; frame <= 360; frame++) {
	Engine.Step (1 / 60f);
	// Unity's physics: the player entering the zone's box triggers it.
	bool inZone = Math.Abs (player.transform.position.y - zone.transform.position.y) <= zoneBox.size.y / 2;
	// The zone's box is 2 tall around y -10, so the player is inside for y from -11 to -9; the
	// trigger goes out only on the frame it enters, not on every frame it stays.
	if (inZone && !wasInZone) player.SendMessage ("OnTriggerEnter2D", zoneBox);
	wasInZone = inZone;
	if (frame % 30 == 0 || die.isDead != wasDead) {
		Console.WriteLine ("{0:F2} s  player {1} {2}  camera {3} {4} size {5:F1}  platform {6}  {7}",
			Time.time, player.transform.position, die.isDead ? "dead" : "alive", moveCamera.currentState,
			mainCamera.transform.position, mainCamera.GetComponent<Camera> ().orthographicSize, platform.transform.position, scoreText.GetComponent<GUIText> ().text);
	}
	wasDead = die.isDead;
}
Console.WriteLine ("skill held: {0}, cloud layers left: {1}", player.GetComponent<Skills> ().currentSkill, spot.spotCloud.childCount);
