/*
 * Plays the example's scenes through the stub engine as a player would: each test registers the
 * scenes, loads one, then clicks floor points and plays whole frames, checking positions, animator
 * flags, icon alpha and which objects exist. The engine, Time and Application are static, so the
 * quit flag and LevelManager's last level carry over between tests; Load rebuilds the scene every
 * time and tests run one at a time. Positions are those of the example's layout, and a walk goes
 * at 3.5 units a second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scenes as a player does; positions are those of its layout.
public class JobTests {

	static void Load (string scene) {
		Program.RegisterScenes ();
		SceneManager.LoadScene (scene);
		// One frame makes the scene change at its end, so the new scripts get Awake and Start on
		// the next frame, the first that sees a click.
		Engine.Run (0);
	}

	static GameObject Find (string name) { return GameObject.Find (name); }
	static Vector3 At (string name) { return Find (name).transform.position; }
	static Player Hero { get { return Find ("Player").GetComponent<Player> (); } }
	static Animator Anim { get { return Find ("Player").GetComponent<Animator> (); } }
	static float Alpha (string icon) { return Find (icon).GetComponent<Image> ().color.a; }
	static bool Near (Vector3 a, Vector3 b) { return Vector3.Distance (a, b) < 0.05f; }
	static bool Near (Vector3 a, float x, float y, float z) { return Near (a, new Vector3 (x, y, z)); }

	/// <summary>
	/// The click counts only for the first frame played, since the engine clears it at the end of
	/// each frame.
	/// </summary>
	static void Go (float x, float z, float seconds = 5) {
		Engine.Click (x, z);
		Engine.Run (seconds);
	}

	static void Walk (string name, float seconds = 5) { Go (At (name).x, At (name).z, seconds); }

	/// <summary>
	/// Plays up to 1000 frames, 20 s of game time, then fails if the condition still does not hold.
	/// </summary>
	static void Until (Func<bool> done) {
		for (int frame = 0; frame < 1000 && !done (); frame++)
			Engine.Run (0);
		Assert.True (done ());
	}

	// The copy that a script made of a template, found by its name once the template has another.
	static GameObject Spawned (GameObject template) {
		string name = template.name;
		template.name = "template";
		return Find (name);
	}

	/// <summary>
	/// The handler only asks for the scene; the frame played makes the change.
	/// </summary>
	static void Press (string handler, string scene) {
		Find ("Menu").SendMessage (handler);
		Engine.Run (0);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	static void Quits (string scene) {
		Load (scene);
		Application.hasQuit = false;
		Find ("Menu").SendMessage ("Quit");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void MainMenuLoadsTheGameAndTheHelp () {
		Load ("Main Menu");
		Press ("StartGame", "Main Level");
		Load ("Main Menu");
		Press ("HowToPlay", "Help");
		Quits ("Main Menu");
	}

	[Fact]
	public void TenClicksShowTheSlidesThenTheMainMenu () {
		Load ("Help");
		for (int slide = 1; slide <= 10; slide++) {
			Assert.NotNull (Find (slide.ToString ()));
			Go (0, 0, 0);
			Assert.Null (Find (slide.ToString ()));
		}
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AClickSendsThePlayerWalkingThere () {
		// Clears the static last level, so the final check shows that loading Main Level recorded
		// it.
		LevelManager.setLastLevel (null);
		Load ("Main Level");
		Go (0, -6, 0);
		Assert.True (Anim.GetBool ("walking"));
		// Six units at 3.5 a second take about 1.7 s, so 2 s ends the walk.
		Engine.Run (2);
		Assert.True (Near (At ("Player"), 0, 0, -6));
		Assert.False (Anim.GetBool ("walking"));
		Assert.Equal ("Main Level", LevelManager.getLastLevel ());
	}

	[Fact]
	public void TheCameraKeepsItsOffset () {
		Load ("Main Level");
		Go (0, -6);
		Assert.True (Near (At ("Camera") - At ("Player"), 0, 10, -6));
	}

	[Fact]
	public void APickupSpinsAndGrantsItsPower () {
		Load ("Main Level");
		Engine.Run (0.5f);
		// Half a second of spinning turns the pickup, so its x axis no longer maps onto itself.
		Assert.False (Near (Find ("Sound").transform.rotation * new Vector3 (1, 0, 0), 1, 0, 0));
		Walk ("Sound");
		Assert.True (Hero.soundpower);
		Assert.Equal (1f, Alpha ("Sound Icon"));
		Assert.Null (Find ("Sound"));
	}

	/// <summary>
	/// The effect must still exist 0.3 s before its lifetime ends and be gone 0.1 s after.
	/// </summary>
	static void Lasts (GameObject effect, float seconds) {
		Engine.Run (seconds - 0.3f);
		Assert.False (effect == null);
		Engine.Run (0.4f);
		Assert.True (effect == null);
	}

	[Fact]
	public void TheSoundPowerBlowsTheObstacleAway () {
		Load ("Main Level");
		Explode explode = Find ("Obstacle").GetComponent<Explode> ();
		Walk ("Sound");
		Go (-6, 4, 1);
		Assert.False (Hero.soundpower);
		Assert.Equal (0.2f, Alpha ("Sound Icon"));
		Assert.Null (Find ("Obstacle"));
		Assert.True (Near (Spawned (explode.instantianteobj).transform.position, -6, 1, 4));
		Lasts (Spawned (explode.particle), 4.5f);
	}

	[Fact]
	public void TheElectricPowerPushesTheFreedCar () {
		Load ("Main Level");
		GameObject sparks = Find ("Car").GetComponent<CarMovement> ().particle;
		Walk ("Sound");
		Walk ("Obstacle");
		Walk ("Electric");
		Go (2, 4, 1);
		// Pushed by its Direction (0, 0, 3) from z 4 to z 7.
		Assert.True (Near (At ("Car"), 2, 0, 7));
		Assert.False (Hero.electricpower);
		Assert.Equal (0.2f, Alpha ("Electric Icon"));
		Lasts (Spawned (sparks), 5);
	}

	[Fact]
	public void TheMagnetCubeIsDroppedOnThePlate () {
		Load ("Main Level");
		GameObject metal = Find ("Drop Zone").GetComponent<Predetector> ().metalCube;
		Walk ("Magnet");
		Walk ("Magnet Point", 1);
		Assert.False (Hero.magnetpower);
		Assert.Equal (0.2f, Alpha ("Magnet Icon"));
		Assert.Null (Find ("Magnet Point"));
		Assert.NotNull (Find ("FX_WaterSplash"));
		Vector3 orbit = At ("MagnetOrbitCube") - At ("Player");
		Engine.Run (0.5f);
		Assert.False (Near (At ("MagnetOrbitCube") - At ("Player"), orbit));
		// The orbit keeps the cube at its starting distance of 1.5 from the player, to three
		// decimals.
		Assert.Equal (1.5f, Vector3.Distance (At ("MagnetOrbitCube"), At ("Player")), 3);
		Walk ("Drop Zone");
		Assert.True (Near (Spawned (metal).transform.position, At ("Metal Box Area")));
		// Both colliders have radius 0.5, so the drop zone at z -4 triggers once the player is
		// within 1 of it, stopping the player near z -3.
		Assert.InRange (At ("Player").z, -3.2f, -3);
		Assert.Null (Find ("MagnetOrbitCube"));
		Assert.Null (Find ("FX_WaterSplash"));
		Assert.False (Find ("Player").GetComponent<CapsuleCollider> ().enabled);
		Go (10, 0);
		Assert.True (Find ("Player").GetComponent<CapsuleCollider> ().enabled);
		Assert.True (Near (At ("Door"), At ("Open")));
	}

	[Fact]
	public void ThePlateOpensTheDoorWhilePressed () {
		Load ("Main Level");
		Walk ("Plate");
		Engine.Run (2);
		Assert.True (Near (At ("button"), 10, -0.5f, -8));
		Assert.True (Near (At ("Door"), At ("Open")));
		Engine.Run (0);
		Go (6, -8, 1);
		Assert.True (Near (At ("button"), 10, 0, -8));
		// One second after stepping off, the door has only started back from the open z -11 toward
		// the closed z -8.
		Assert.InRange (At ("Door").z, -10.6f, -10.2f);
		Engine.Run (3);
		Assert.True (Near (At ("Door"), At ("Closed")));
	}

	[Fact]
	public void TheGuardWalksItsPointsInALoop () {
		Load ("Main Level");
		Engine.Run (4);
		Assert.InRange (At ("Guard").x, -3.1f, -2.5f);
	}

	// Once caught or done, the player stays put at a click; "Game Over" comes 5 s after.
	static void EndsInGameOver (string scene, bool frozen) {
		Until (() => Find ("Message") != null);
		Vector3 at = At ("Player");
		Go (5, 5, 1.1f);
		Assert.True (Near (At ("Player"), at));
		Assert.Equal (frozen, !Anim.enabled);
		// 1.1 + 3.7 = 4.8 s after the message the scene is unchanged; 0.3 s more pass the 5 s
		// mark.
		Engine.Run (3.7f);
		Assert.Equal (scene, Application.loadedLevelName);
		Engine.Run (0.3f);
		Assert.Equal ("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void TheGuardsTouchFreezesThePlayer () {
		Load ("Main Level");
		// Sends the player onto the guard's patrol line at (0, -12).
		Engine.Click (0, -12);
		EndsInGameOver ("Main Level", true);
	}

	[Fact]
	public void TheLastExitEndsTheGame () {
		Load ("Level 3");
		Engine.Click (-10, -4);
		EndsInGameOver ("Level 3", false);
	}

	[Fact]
	public void AnExitClimbsToTheNextLevel () {
		Load ("Main Level");
		foreach (string next in new[] { "Level 2", "Level 3" }) {
			string level = Application.loadedLevelName;
			Engine.Click (-10, -4);
			Until (() => Anim.GetBool ("climbing"));
			// 7.9 s of climbing stay in the level and 0.2 s more move on, so the change comes at
			// about 8 s.
			Engine.Run (7.9f);
			Assert.Equal (level, Application.loadedLevelName);
			Engine.Run (0.2f);
			Assert.Equal (next, Application.loadedLevelName);
		}
	}

	[Fact]
	public void GameOverRestartsTheLastLevel () {
		Load ("Level 2");
		Load ("Game Over");
		Press ("RestartLevel", "Level 2");
		Load ("Game Over");
		LevelManager.changeToPreviousLvl ();
		Engine.Run (0);
		Assert.Equal ("Level 2", Application.loadedLevelName);
		Load ("Game Over");
		Press ("MainMenu", "Main Menu");
		Quits ("Game Over");
	}

	[Fact]
	public void DestroyRemovesItsObjectAfterFiveSeconds () {
		// No scene is loaded: the object joins whatever the previous test left, and its script
		// starts on the first frame played.
		GameObject thing = new GameObject ("thing");
		thing.AddComponent<Destroy> ();
		Lasts (thing, 5);
	}

	[Fact]
	public void WithoutTheirPowerTheObstacleAndTheMagnetPointStand () {
		Load ("Main Level");
		Walk ("Electric");
		Walk ("Obstacle");
		Assert.NotNull (Find ("Obstacle"));
		// Stopped one unit short of the obstacle at x -6, the sum of the two 0.5 radii.
		Assert.True (Near (At ("Player"), -5, 0, 4));
		Assert.False (Anim.GetBool ("walking"));
		Go (0, 0);
		Walk ("Magnet Point");
		Assert.NotNull (Find ("Magnet Point"));
		Assert.Null (Find ("MagnetOrbitCube"));
		Assert.True (Hero.electricpower);
	}

	[Fact]
	public void TheCarStaysWhileItsCubeStandsOrWithoutThePower () {
		Load ("Main Level");
		Walk ("Electric");
		Walk ("Car");
		Assert.True (Near (At ("Car"), 2, 0, 4));
		Assert.True (Hero.electricpower);
		Load ("Main Level");
		// With the obstacle gone but no electric power held in the fresh scene, the car still
		// stays.
		UnityEngine.Object.Destroy (Find ("Obstacle"));
		Walk ("Car");
		Assert.True (Near (At ("Car"), 2, 0, 4));
	}

	[Fact]
	public void ASecondPickupIsRefusedWhileItsIconIsLit () {
		Load ("Main Level");
		// A copy of the Sound pickup at (-10, 0, 0), tried while the first one's icon is still
		// lit.
		GameObject second = (GameObject)UnityEngine.Object.Instantiate (Find ("Sound"), new Vector3 (-10, 0, 0), Quaternion.identity);
		Walk ("Sound");
		Go (-10, 0);
		Assert.False (second == null);
		// Using the power at the obstacle dims the icon, after which the copy is taken.
		Walk ("Obstacle");
		Go (-10, 0);
		Assert.True (second == null);
		Assert.True (Hero.soundpower);
	}

	[Fact]
	public void TheDropZoneDoesNothingWithoutTheOrbitingCube () {
		Load ("Main Level");
		Walk ("Drop Zone");
		Assert.True (Near (At ("Player"), 10, 0, -4));
		Assert.True (Find ("Player").GetComponent<CapsuleCollider> ().enabled);
	}
}
