/*
 * Tests of the level's smaller behaviours, each building its objects, running frames through the
 * stubbed engine and checking positions, flags and whether objects are still alive; an Object
 * converts to false once destroyed, which Assert.False relies on.
 */
using UnityEngine;
using Xunit;

public class ObjectTests : SceneTest {
	[Fact]
	public void ScrollingSpriteMovesLeftAndWraps () {
		GameObject sprite = Place (0, 0);
		Material material = sprite.AddComponent<SpriteRenderer> ().material;
		sprite.AddComponent<AnimSprite> ().speed = 1;
		for (int i = 0; i < 3; i++) Engine.Step (0.25f);
		Assert.Equal (1.5f, material.mainTextureOffset.x);
		for (int i = 0; i < 3; i++) Engine.Step (0.25f);
		Assert.Equal (1.75f, material.mainTextureOffset.x);
	}

	[Fact]
	public void ArrowFliesAndEndsOnAnyCollisionTakingARopeWithIt () {
		GameObject arrow = Place (0, 0), other = Place (0, 0);
		arrow.AddComponent<Arrow> ().speed = 6;
		other.AddComponent<Arrow> ();
		GameObject rope = Place (3, 0, "Corde"), wall = Place (0, 0);
		Run (0.5f);
		// Speed 6 over half a second puts the arrow at about x 3, checked to one decimal place.
		Assert.Equal (3, arrow.transform.position.x, 1);
		arrow.SendMessage ("OnCollisionEnter2D", Contact (rope, 3, 0));
		other.SendMessage ("OnCollisionEnter2D", Contact (wall, 0, 0));
		Engine.Step (1 / 60f);
		Assert.False (arrow);
		Assert.False (rope);
		Assert.False (other);
		// Hitting the object tagged Corde takes the rope away with the arrow; hitting an untagged
		// wall ends only the arrow.
		Assert.True (wall);
	}

	[Fact]
	public void BombThrowsThePlayerAwayAndGoesWithItsParent () {
		// The player sits one unit right of the bomb with gravity off, so only the blast can
		// change its velocity.
		GameObject holder = Place (5, 0), bomb = Place (5, 0), player = Place (6, 0, "Player");
		SpriteRenderer holderSprite = holder.AddComponent<SpriteRenderer> ();
		SpriteRenderer bombSprite = bomb.AddComponent<SpriteRenderer> ();
		bomb.transform.parent = holder.transform;
		bomb.AddComponent<BombDetection> ();
		bomb.AddComponent<Animator> ();
		Rigidbody2D body = player.AddComponent<Rigidbody2D> ();
		body.gravityScale = 0;
		bomb.SendMessage ("OnTriggerEnter2D", player.AddComponent<BoxCollider2D> ());
		Engine.Step (1 / 60f);
		Vector2 thrown = body.velocity;
		Assert.True (thrown.x > 0);
		Assert.Equal (0, thrown.y);
		Assert.True (bomb.GetComponent<Animator> ().GetBool ("ExplodeOnce"));
		bomb.SendMessage ("OnTriggerEnter2D", player.GetComponent<BoxCollider2D> ());
		Engine.Step (1 / 60f);
		// A second trigger must leave the velocity as it was: the bomb acts once.
		Assert.Equal (thrown, body.velocity);
		Run (0.3f - 1 / 60f);
		Assert.False (bombSprite.enabled);
		Assert.False (holderSprite.enabled);
		Run (3.4f);
		Assert.True (holder);
		Run (0.15f);
		Assert.False (holder);
		// The bomb goes with its holder, since destroying a GameObject also destroys its children.
		Assert.False (bomb);
	}

	[Fact]
	public void BulletMovesItsWayAndGoesAfterFiveSeconds () {
		GameObject right = Place (0, 0), left = Place (0, 0), still = Place (0, 0);
		right.AddComponent<BulletTrajectory> ();
		left.AddComponent<BulletTrajectory> ().actualDirection = BulletTrajectory.Direction.left;
		still.AddComponent<BulletTrajectory> ().actualDirection = BulletTrajectory.Direction.none;
		Run (1);
		// The expected 3 units after one second and removal between 4.9 and 5.1 s give the
		// bullet's speed and five-second life.
		Assert.Equal (3, right.transform.position.x, 1);
		Assert.Equal (-3, left.transform.position.x, 1);
		Assert.Equal (0, still.transform.position.x);
		Run (3.9f);
		Assert.True (right);
		Run (0.2f);
		Assert.False (right);
	}

	[Fact]
	public void DoorIsBlownAwayFromTheExplosion () {
		GameObject door = Place (-8, 0);
		door.AddComponent<DoorLongCat> ();
		Rigidbody2D body = door.AddComponent<Rigidbody2D> ();
		body.isKinematic = true;
		body.gravityScale = 0;
		// The explosion is two units left of the door, so the door is expected to fly right.
		door.SendMessage ("OnTriggerEnter2D", Place (-10, 0, "Explosion").AddComponent<BoxCollider2D> ());
		Engine.Step (1 / 60f);
		Assert.False (body.isKinematic);
		Assert.True (body.velocity.x > 0);
		Assert.True (door.transform.GetChild (0).GetComponent<Animator> ().GetBool ("Explode"));
		Run (0.6f);
		Assert.True (door);
		Run (0.1f);
		Assert.False (door);
	}

	[Fact]
	public void ScoreShowsThePlayersPoints () {
		GameObject player = Place (0, 0), text = Place (0, 0);
		player.AddComponent<Score> ().points = 7;
		text.AddComponent<GUIText> ();
		text.AddComponent<GUIScore> ().player = player;
		Engine.Step (1 / 60f);
		Assert.Equal ("Score : 7", text.GetComponent<GUIText> ().text);
	}

	[Fact]
	public void PlatformGoesItsDistanceOrToItsEndAndBack () {
		GameObject across = Place (20, 0), up = Place (0, 0), toEnd = Place (0, 0);
		across.AddComponent<MovingPlatform> ().distance = 4;
		up.AddComponent<MovingPlatform> ().direction = MovingPlatform.Direction.vertical;
		toEnd.AddComponent<MovingPlatform> ().endTransform = Place (-6, 8).transform;
		Run (0.4f);
		Assert.Equal (20, across.transform.position.x);
		Run (2.1f);
		// The expected positions trace a ping-pong: x 20 still at 0.4 s, x 24 by 2.5 s, and x 20
		// again two seconds later.
		Assert.Equal (24, across.transform.position.x, 0);
		Assert.Equal (10, up.transform.position.y, 0);
		Assert.Equal (-6, toEnd.transform.position.x, 0);
		Assert.Equal (8, toEnd.transform.position.y, 0);
		Run (2);
		Assert.Equal (20, across.transform.position.x, 0);
	}

	[Fact]
	public void RopePlatformFallsWhenItsLastRopeIsGoneThenStops () {
		GameObject platform = Place (0, 0), rope = Place (0, 1);
		platform.AddComponent<PlateformCorde> ();
		rope.transform.parent = platform.transform;
		Run (0.5f);
		// While a rope hangs under it the platform has no Rigidbody2D at all.
		Assert.False (platform.rigidbody2D);
		Object.Destroy (rope);
		Run (0.9f);
		Rigidbody2D body = platform.rigidbody2D;
		// Once its last rope is gone it gets a body with gravity scale 10 that falls, then turns
		// kinematic and holds still.
		Assert.Equal (10, body.gravityScale);
		Assert.False (body.isKinematic);
		Assert.True (platform.transform.position.y < 0);
		Run (0.2f);
		Assert.True (body.isKinematic);
		float y = platform.transform.position.y;
		Run (0.1f);
		Assert.Equal (y, platform.transform.position.y);
	}
}
