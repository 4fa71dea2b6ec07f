/*
 * Drives the hand-built GameScene through the stub engine's frame clock and asserts on its player,
 * box, camera, enemies, water and ads. xUnit builds a new instance per test, so the field
 * initialiser makes a fresh scene, and its LoadScene clears objects and pending calls.
 * PlayerPrefs, Input, Application and the ad cache stay static, so tests set or reset them.
 */
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using static ChartboostSDK.Chartboost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Water;
using Xunit;

// The engine's and the ad SDK's state is static: these tests stay in one class.
public class GameTests {

	static readonly Touch[] Drag = { new () { phase = TouchPhase.Moved, deltaPosition = new (0, 5) } };
	GameScene scene = new GameScene ();

	[Fact]
	public void PlayIsCountedAndCachesAnAdFromTheThird ()
	{
		// Drops any ad another test left cached, so the test starts from a known state.
		showInterstitial (CBLocation.Default);
		PlayerPrefs.SetInt ("Plays", 1);
		// One frame runs the scene's Starts. The assertions expect the count to reach 2 with no
		// ad, then 3 with an ad cached on the next scene.
		Time.Advance (0.02f);
		Assert.False (hasInterstitial (CBLocation.Default));
		scene = new GameScene ();
		Time.Advance (0.02f);
		Assert.Equal (3, PlayerPrefs.GetInt ("Plays"));
		Assert.True (hasInterstitial (CBLocation.Default));
		Assert.False (scene.Player.RetryButton.activeSelf);
	}

	[Fact]
	public void DragStartsTheBoxAndSteersTheNeck ()
	{
		Rigidbody neck = scene.Player.Neck;
		Input.touches = Drag;
		Time.Advance (0.02f);
		Input.touches = new Touch[0];
		Assert.False (scene.Box.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (new Vector3 (0, 12.6f, 0), neck.velocity);

		// Above neckHeight only the drag pushes, and a mouse only on WebGL.
		neck.transform.position = new Vector3 (0, 5, 0);
		Input.buttonsHeld.Add (0);
		Input.axes["Mouse X"] = -5;
		Time.Advance (0.02f);
		Application.platform = RuntimePlatform.WebGLPlayer;
		Time.Advance (0.02f);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.buttonsHeld.Clear ();
		Assert.Equal (new Vector3 (-12, 12.6f, 0), neck.velocity);
	}

	[Fact]
	public void PointsComeEverySecondUntilTheBoxIsLost ()
	{
		Input.touches = Drag;
		// 2.02 s is 101 frames, and the expected score is 2.
		Time.Advance (2.02f);
		Assert.Equal ("2", scene.Player.ScoreText.text);
		scene.Hit ("Wall");
		Time.Advance (2);
		Assert.Equal ("2", scene.Player.ScoreText.text);
	}

	[Fact]
	public void BoxBouncesAwayAndIsLostOnAWall ()
	{
		Time.Advance (0.02f);
		scene.Hit ("Player");
		scene.Hit ("Right");
		scene.Hit ("Left");
		scene.Hit ("Left");
		Assert.Equal (new Vector3 (10, 10, 0), scene.Box.GetComponent<Rigidbody> ().velocity);
		scene.Hit ("Wall");
		Assert.Equal (Color.black, scene.Box.GetComponent<MeshRenderer> ().material.color);
		Assert.Equal (80, scene.Box.transform.localScale.x);
		Assert.True (scene.Box.Smoke.isPlaying);
		Assert.True (scene.Player.RetryButton.activeSelf);
	}

	[Fact]
	public void RetryAndMainMenuShowTheAdFromTheThirdPlayThenLoad ()
	{
		// At a stored count of 2, Retry is expected to show the cached ad, which removes it, and
		// to reset the count to 0. 0.2 s later the scene has reloaded with no players.
		PlayerPrefs.SetInt ("Plays", 2);
		Time.Advance (0.02f);
		scene.Player.Retry ();
		Assert.False (hasInterstitial (CBLocation.Default));
		Assert.Equal (0, PlayerPrefs.GetInt ("Plays"));
		Time.Advance (0.2f);
		Assert.Empty (Object.FindObjectsOfType<playerCtrl> ());

		scene = new GameScene ();
		Time.Advance (0.02f);
		cacheInterstitial (CBLocation.Default);
		// After the reset above, MainMenu is expected to leave the cached ad in place and to load
		// scene 0 only after a delay.
		scene.Player.MainMenu ();
		Assert.True (hasInterstitial (CBLocation.Default));
		Assert.Equal (1, SceneManager.loaded);
		Time.Advance (0.2f);
		Assert.Equal (0, SceneManager.loaded);
	}

	[Fact]
	public void CameraFollowsTheNeckWithinSeventeen ()
	{
		Transform neck = scene.Player.Neck.transform;
		neck.position = new Vector3 (5, 1, 0);
		Time.Advance (0.02f);
		Assert.Equal (5, scene.Cam.transform.position.x);
		neck.position = new Vector3 (30, 1, 0);
		Time.Advance (0.02f);
		// The camera's x follows the neck's but is held within -17 to 17.
		Assert.Equal (17, scene.Cam.transform.position.x);
		neck.position = new Vector3 (-30, 1, 0);
		Time.Advance (0.02f);
		Assert.Equal (-17, scene.Cam.transform.position.x);
	}

	[Fact]
	public void EnemiesSpawnAtTheirSpotsPlainYellowAndRed ()
	{
		// The prefabs were made before LoadScene, so only spawned copies are found.
		Time.Advance (300);
		EnemyAI[] enemies = Object.FindObjectsOfType<EnemyAI> ();
		Assert.Equal (new HashSet<Vector3> { new (-10, 0, 0), new (10, 8, 0) }, enemies.Select (E => E.transform.position).ToHashSet ());
		Assert.Equal (new HashSet<Color> { Color.white, Color.yellow, Color.red }, enemies.Select (E => E.GetComponent<MeshRenderer> ().material.color).ToHashSet ());
	}

	[Fact]
	public void WaterTileMirrorsTheCameraAndAsksForDepth ()
	{
		WaterTile tile = new GameObject ().AddComponent<WaterTile> ();
		tile.gameObject.AddComponent<WaterBase> ().waterQuality = WaterQuality.Low;
		Time.Advance (0.02f);
		Camera.current = scene.Cam;
		// This tile's WaterBase is Low, so no depth is asked for. The scene's tile keeps the
		// default High and sets it.
		tile.OnWillRenderObject ();
		Assert.NotNull (tile.waterBase);
		Assert.Equal (DepthTextureMode.None, scene.Cam.depthTextureMode);

		scene.Tile.OnWillRenderObject ();
		// With the camera at (0, 5, -10) and the tile at y -1, y mirrors to 2 × -1 - 5 = -7.
		Assert.Equal (new Vector3 (0, -7, -10), scene.Tile.reflection.reflectionCamera.transform.position);
		Assert.Equal (DepthTextureMode.Depth, scene.Cam.depthTextureMode);
	}
}
