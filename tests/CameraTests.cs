/*
 * Tests drive MoveCamera and MountyCloud frame by frame through the stubbed engine and check what
 * each leaves behind. CameraTests builds a tagged player at (3, 4) and a main camera whose map
 * runs from (-10, -5) to (10, 5), then steps one frame so the new components get Awake and Start
 * before any fact reads them. The facts check the camera's state, position and orthographic size
 * after set stretches of time and input. CloudTests checks that cloud layers leave the MountyCloud
 * one at a time or all at once.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest {
	GameObject player, mainCamera;
	MoveCamera moveCamera;

	public CameraTests () {
		player = Place (3, 4, "Player");
		player.AddComponent<Inputs> ();
		player.AddComponent<Die> ();
		mainCamera = Place (0, 0, "MainCamera");
		mainCamera.AddComponent<Camera> ();
		moveCamera = mainCamera.AddComponent<MoveCamera> ();
		moveCamera.distLookAtMap = 20;
		moveCamera.begPosCamOnMap = new Vector2 (-10, -5);
		moveCamera.endPosCamOnMap = new Vector2 (10, 5);
		moveCamera.speedOnMap = 100;
		moveCamera.timeCineNewArea = 1;
		Engine.Step (1 / 60f);
	}

	void AssertCamera (MoveCamera.StateCam state, float x, float y, float z, float size) {
		Assert.Equal (state, moveCamera.currentState);
		Assert.Equal (new[] { x, y, z, size }, new[] { mainCamera.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z, mainCamera.GetComponent<Camera> ().orthographicSize });
	}

	[Fact]
	public void FollowsThePlayer () {
		AssertCamera (MoveCamera.StateCam.LookChar, 3, 4, -10, 10);
		player.transform.position = new Vector3 (-6, 1, 0);
		Engine.Step (1 / 60f);
		AssertCamera (MoveCamera.StateCam.LookChar, -6, 1, -10, 10);
	}

	[Fact]
	public void MapViewEasesInStaysInsideTheMapAndPTwiceGoesBack () {
		Input.Press (KeyCode.P);
		Run (0.25f);
		Assert.InRange (mainCamera.transform.position.x, 1, 2);
		Run (0.5f);
		// By then the camera rests at the map's centre, midway between (-10, -5) and (10, 5), with
		// size distLookAtMap.
		AssertCamera (MoveCamera.StateCam.LookMap, 0, 0, -10, 20);
		Input.SetAxis ("Horizontal", 1);
		Input.SetAxis ("Vertical", -1);
		Run (1);
		// At speed 100 one second would carry it 100 units, yet the expected position is the map's
		// corner (10, -5), so movement is held inside the map.
		AssertCamera (MoveCamera.StateCam.LookMap, 10, -5, -10, 20);
		Input.SetAxis ("Horizontal", -1);
		Input.SetAxis ("Vertical", 1);
		Run (1);
		AssertCamera (MoveCamera.StateCam.LookMap, -10, 5, -10, 20);
		Input.Press (KeyCode.P);
		Run (1);
		AssertCamera (MoveCamera.StateCam.LookChar, 3, 4, -10, 10);
	}

	[Fact]
	public void NewAreaViewHoldsThenReturnsToThePlayer () {
		moveCamera.setState (MoveCamera.StateCam.LookNewMap, new Vector3 (20, 10, 30));
		Run (0.6f);
		// The test expects the vector's x and y as the position, its third value 30 as the size,
		// and z at -100.
		AssertCamera (MoveCamera.StateCam.LookNewMap, 20, 10, -100, 30);
		Run (0.8f);
		Assert.Equal (MoveCamera.StateCam.LookNewMap, moveCamera.currentState);
		Run (0.8f);
		AssertCamera (MoveCamera.StateCam.LookChar, 3, 4, -10, 10);
	}
}

public class CloudTests : SceneTest {
	[Fact]
	public void ThrowChildSendsOneLayerUpAndThrowAllChildsTheRest () {
		GameObject mounty = Place (0, 0);
		MountyCloud clouds = mounty.AddComponent<MountyCloud> ();
		MoveCloud[] layerClouds = new MoveCloud[3];
		for (int i = 0; i < 3; i++) {
			GameObject layer = Place (0, i);
			layer.transform.parent = mounty.transform;
			layerClouds[i] = Place (0, i).AddComponent<MoveCloud> ();
			layerClouds[i].transform.parent = layer.transform;
			layerClouds[i].dir = new Vector2 (0, 1);
		}
		Engine.Step (1 / 60f);
		Assert.True (clouds.throwChild ());
		Assert.Equal (2, mounty.transform.childCount);
		Run (1);
		Assert.Equal (10, layerClouds[0].transform.position.y, 1);
		Assert.Equal (1, layerClouds[1].transform.position.y);
		Run (1.1f);
		Assert.False (layerClouds[0]);
		Assert.True (clouds.throwAllChilds ());
		Assert.Equal (0, mounty.transform.childCount);
		Assert.True (layerClouds[2].goToTheSky);
		Assert.False (clouds.throwChild ());
		Assert.False (clouds.throwAllChilds ());
	}
}
