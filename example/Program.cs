/*
 * Builds scene 1 by hand on the stub engine and plays a short run of it. The constructor makes two
 * enemy prefabs, loads the scene, then creates the player, follow camera, box, spawner and water
 * objects and wires them together through public fields. Main drags, advances five seconds,
 * renders the water once, hits the box twice, retries and prints the state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;

// Scene 1, as the engine loads it; Hit does the physics' part.
public class GameScene {

	public playerCtrl Player;
	public keepUp Box;
	public Camera Cam;
	public WaterTile Tile;

	public GameScene () {

		// Prefabs are assets: made before the scene loads, they stay out of it.
		GameObject slime = Enemy (), bat = Enemy ();
		// LoadScene also empties the pending Invoke list and the set of started behaviours, so the
		// objects made below get their Start on the first advanced frame.
		SceneManager.LoadScene (1);

		Player = Make<playerCtrl> ();
		Player.Neck = Make<Rigidbody> ("Player");
		Player.Spine = Make<Rigidbody> ();
		Player.P = 30;
		Player.neckHeight = 3;
		Player.RetryButton = new GameObject ();
		Player.ScoreText = Make<Text> ();

		Cam = Make<Camera> ();
		Cam.transform.position = new Vector3 (0, 5, -10);
		Cam.gameObject.AddComponent<followTarget> ().T = Player.Neck.transform;

		GameObject box = new GameObject ();
		box.AddComponent<Rigidbody> ().isKinematic = true;
		box.AddComponent<MeshRenderer> ();
		// One keepUp serves both as the box field here and as the player's BC.
		Player.BC = Box = box.AddComponent<keepUp> ();
		Box.PC = Player;
		Box.Cam = Cam.transform;
		Box.Smoke = Make<ParticleSystem> ();

		spawnManager spawner = Make<spawnManager> ();
		spawner.SlimeSpot = new GameObject ().transform;
		spawner.SlimeSpot.position = new Vector3 (-10, 0, 0);
		spawner.BatSpot = new GameObject ().transform;
		spawner.BatSpot.position = new Vector3 (10, 8, 0);
		spawner.SlimeFab = slime;
		spawner.BatFab = bat;

		GameObject water = new GameObject ();
		water.AddComponent<WaterBase> ();
		Tile = Make<WaterTile> ();
		Tile.transform.parent = water.AddComponent<PlanarReflection> ().transform;
		// With the camera at y 5 and the tile at y -1, the reflection camera is mirrored to 2 × -1
		// - 5 = -7.
		Tile.transform.position = new Vector3 (0, -1, 0);
	}

	static GameObject Enemy ()
	{
		GameObject go = Make<MeshRenderer> ().gameObject;
		go.AddComponent<EnemyAI> ();
		return go;
	}

	static T Make<T> (string tag = null) where T : Component, new ()
	{
		return new GameObject { tag = tag }.AddComponent<T> ();
	}

	public void Hit (string tag)
	{
		// Each hit creates a new collider object carrying the tag. SendMessage hands the collision
		// to every component on the box that defines OnCollisionEnter.
		Box.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = Make<Collider> (tag) });
	}

	static void Main () {

		GameScene scene = new GameScene ();
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (3, 4) } };
		Time.Advance (5);
		Camera.current = scene.Cam;
		scene.Tile.OnWillRenderObject ();
		scene.Hit ("Player");
		Console.WriteLine ("Score " + scene.Player.ScoreText.text + ", neck " + scene.Player.Neck.velocity + ", box " + scene.Box.GetComponent<Rigidbody> ().velocity);
		foreach (EnemyAI E in UnityEngine.Object.FindObjectsOfType<EnemyAI> ())
		{
			Console.WriteLine ("Enemy " + E.transform.position + " " + E.GetComponent<MeshRenderer> ().material.color);
		}
		Console.WriteLine ("Reflection y " + scene.Tile.reflection.reflectionCamera.transform.position.y + ", depth " + scene.Cam.depthTextureMode);

		scene.Hit ("Wall");
		scene.Player.Retry ();
		Time.Advance (0.2f);
		Console.WriteLine ("Lost box " + scene.Box.transform.localScale + ", Retry " + scene.Player.RetryButton.activeSelf + ", scene " + SceneManager.loaded);
	}
}
