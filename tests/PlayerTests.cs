/*
 * Tests of the player's death, input reading and contacts. DeathTests builds a gravity-free
 * player, a main camera with MoveCamera, a MountyCloud with two layers and a DeadZone pointing at
 * that cloud and at a respawn spot at (-5, 5), then steps once so every component has started.
 * InputTests sets three axes and LeftShift before the first frame, and ContactTests stands the
 * player on a ground box on layer 8.
 */
using UnityEngine;
using Xunit;

public class DeathTests : SceneTest {
	GameObject player, zone, cloud;
	Die die;

	public DeathTests () {
		player = Place (0, 0, "Player");
		die = player.AddComponent<Die> ();
		die.hurtSound = Place (0, 0);
		die.hurtSound.AddComponent<AudioSource> ();
		die.teleportSound = Place (0, 0);
		die.teleportSound.AddComponent<AudioSource> ();
		player.AddComponent<Animator> ();
		player.AddComponent<Skills> ();
		player.AddComponent<Rigidbody2D> ().gravityScale = 0;
		Place (0, 0, "MainCamera").AddComponent<Camera> ().gameObject.AddComponent<MoveCamera> ();
		cloud = Place (30, 10);
		cloud.AddComponent<MountyCloud> ();
		Place (30, 10).transform.parent = cloud.transform;
		Place (30, 11).transform.parent = cloud.transform;
		zone = Place (0, -10, "DeadZone");
		ResSpotContainer spot = zone.AddComponent<ResSpotContainer> ();
		spot.spotCloud = cloud.transform;
		spot.spotRessurection = Place (-5, 5).transform;
		Engine.Step (1 / 60f);
	}

	void Touch (Skills.SkillActivated newSkill) {
		zone.GetComponent<ResSpotContainer> ().newSkill = newSkill;
		// Each touch sets the zone's skill before sending a freshly added BoxCollider2D of the
		// zone as the player's trigger.
		player.SendMessage ("OnTriggerEnter2D", zone.AddComponent<BoxCollider2D> ());
	}

	void AssertBackAtTheSpotHolding (Skills.SkillActivated skill) {
		Assert.False (die.isDead);
		Assert.False (player.GetComponent<Animator> ().GetBool ("Die"));
		Assert.Equal (-5, player.transform.position.x);
		Assert.Equal (5, player.transform.position.y);
		Assert.Equal (skill, player.GetComponent<Skills> ().currentSkill);
		Assert.True (die.teleportSound.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void RespawnsAtTheZonesSpotHoldingItsSkill () {
		// A falling speed is set so the test can see death zero the vertical velocity.
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -5);
		Touch (Skills.SkillActivated.EXPLOSION);
		Assert.True (die.isDead);
		Assert.True (die.hurtSound.GetComponent<AudioSource> ().isPlaying);
		Assert.True (player.GetComponent<Animator> ().GetBool ("Die"));
		Assert.Equal (0, player.GetComponent<Rigidbody2D> ().velocity.y);
		Assert.Equal (1, player.transform.childCount);
		Run (1.1f);
		Assert.Equal (MoveCamera.StateCam.LookNewMap, Camera.main.GetComponent<MoveCamera> ().currentState);
		// With EXPLOSION both cloud layers are expected gone by 1.1 s.
		Assert.Equal (0, cloud.transform.childCount);
		Run (2.8f);
		Assert.True (die.isDead);
		Run (0.2f);
		// The expected timeline: still dead 3.9 s after the touch, back at the spot by 4.1 s.
		AssertBackAtTheSpotHolding (Skills.SkillActivated.EXPLOSION);
	}

	[Fact]
	public void AZoneWithoutSkillThrowsOneCloudLayerAndGrantsNothing () {
		Touch (Skills.SkillActivated.NONE);
		Run (1.1f);
		Assert.Equal (1, cloud.transform.childCount);
		Run (1);
		AssertBackAtTheSpotHolding (Skills.SkillActivated.NONE);
	}

	[Fact]
	public void ASecondTouchWhileDeadStartsNothingAndRClearsTheDeadState () {
		Touch (Skills.SkillActivated.EXPLOSION);
		Touch (Skills.SkillActivated.EXPLOSION);
		// Still one child after the second touch, so that touch started no second death.
		Assert.Equal (1, player.transform.childCount);
		Input.Press (KeyCode.R);
		Engine.Step (1 / 60f);
		Assert.False (die.isDead);
		Assert.False (player.GetComponent<Animator> ().GetBool ("Die"));
	}
}

public class InputTests : SceneTest {
	GameObject player;
	Inputs inputs;

	public InputTests () {
		player = Place (0, 0);
		inputs = player.AddComponent<Inputs> ();
		player.AddComponent<Die> ();
		Input.SetAxis ("Horizontal", 1);
		Input.SetAxis ("Vertical", -1);
		Input.SetAxis ("Jump", 1);
		Input.SetKey (KeyCode.LeftShift, true);
	}

	[Fact]
	public void ReadsTheAxesAndSkillWhileAliveOrAllowedToMove () {
		Engine.Step (1 / 60f);
		Assert.Equal (new[] { 1f, -1f, 1f }, new[] { inputs.horizontalMove, inputs.verticalMove, inputs.jumpMove });
		Assert.True (inputs.skill);
		player.GetComponent<Die> ().isDead = true;
		inputs.canMove = true;
		Engine.Step (1 / 60f);
		Assert.Equal (1, inputs.horizontalMove);
	}

	[Fact]
	public void ZeroesTheAxesWhileDeadButStillReadsTheMapKey () {
		player.GetComponent<Die> ().isDead = true;
		Input.Press (KeyCode.P);
		Engine.Step (1 / 60f);
		Assert.Equal (new[] { 0f, 0f, 0f }, new[] { inputs.horizontalMove, inputs.verticalMove, inputs.jumpMove });
		Assert.False (inputs.skill);
		// While dead and not allowed to move, axes and skill read zero or false, but the P key
		// still sets lookMap.
		Assert.True (inputs.lookMap);
	}
}

public class ContactTests : SceneTest {
	GameObject player, ground;
	PlayerCollision contacts;

	public ContactTests () {
		player = Place (0, 0, "Player");
		player.AddComponent<Inputs> ();
		player.AddComponent<Die> ();
		player.AddComponent<Animator> ();
		player.AddComponent<BoxCollider2D> ();
		contacts = player.AddComponent<PlayerCollision> ();
		contacts.groundCheck = Place (0, -0.5f).transform;
		contacts.groundCheck.parent = player.transform;
		// Only layer 8 counts as ground: the mask value is 256.
		contacts.whatIsGround.value = 1 << 8;
		ground = Place (0, -1);
		ground.layer = 8;
		// The ground spans y -1.5 to -0.5, so the ground check at y -0.5 lies on its top edge:
		// OverlapCircle's vertical gap is |-0.5 + 1| - 0.5 = 0, a touch for any radius.
		ground.AddComponent<BoxCollider2D> ().size = new Vector2 (4, 1);
		// The player starts as a child of another object, so facts can see that parent cleared
		// when it leaves the ground.
		player.transform.parent = Place (0, -1).transform;
		Engine.Step (1 / 60f);
	}

	[Fact]
	public void MarksGroundAndSidesAndLeavingTheGroundFreesThePlayer () {
		Assert.True (contacts.grounded);
		Assert.True (player.GetComponent<Animator> ().GetBool ("Grounded"));
		Assert.NotNull (player.transform.parent);
		player.SendMessage ("OnCollisionEnter2D", Contact (Place (2, 0), 1.5f, 0));
		// Moving the ground to layer 0 takes it out of the mask, so the next frame finds no
		// ground.
		ground.layer = 0;
		Engine.Step (1 / 60f);
		Assert.True (contacts.touchRight);
		Assert.False (contacts.grounded);
		Assert.Null (player.transform.parent);
	}

	[Fact]
	public void ASideTakesHalfTheBoxWidthAndAMarkLastsATenthOfASecond () {
		player.SendMessage ("OnCollisionEnter2D", Contact (Place (0, 0), 0.4f, -0.5f));
		Engine.Step (1 / 60f);
		// With a box 1 wide, x 0.4 is inside half the width and marks no side, nor does y -0.5
		// mark the top; x 0.5 and -0.5 mark right and left, and y 0.5 the top.
		Assert.False (contacts.touchRight || contacts.touchTop);
		player.SendMessage ("OnCollisionEnter2D", Contact (Place (0, 0), 0.5f, 0));
		player.SendMessage ("OnCollisionStay2D", Contact (Place (0, 0), -0.5f, 0));
		player.SendMessage ("OnCollisionStay2D", Contact (Place (0, 0), 0.4f, 0.5f));
		Engine.Step (1 / 60f);
		Assert.True (contacts.touchRight && contacts.touchLeft && contacts.touchTop);
		Run (0.05f);
		Assert.True (contacts.touchRight);
		Run (0.1f);
		// The marks still hold 0.05 s later and are gone after a further 0.1 s.
		Assert.False (contacts.touchRight || contacts.touchLeft || contacts.touchTop);
	}

	[Fact]
	public void JumpingFreesThePlayerFromItsPlatform () {
		Engine.Step (1 / 60f);
		Assert.NotNull (player.transform.parent);
		Input.SetAxis ("Jump", 1);
		Run (2 / 60f);
		// Two frames with the Jump axis at 1 are expected to drop the platform as parent.
		Assert.Null (player.transform.parent);
	}
}
