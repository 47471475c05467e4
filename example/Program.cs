// Example host: plays the engine's part for the game's scripts. It builds the scenes, reads typed
// commands (click X Z, press HANDLER, wait SECONDS) and runs the frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Registers the builders before the first load; the frame played next changes to the main menu
	/// at its end.
	/// </summary>
	public static void Main () {
		RegisterScenes ();
		SceneManager.LoadScene ("Main Menu");
		Engine.Run (0);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Goes by name to every script on the active object called Menu; where there is none,
			// as in a level, nothing is sent but a frame still plays.
			if (word.Length == 2 && word [0] == "press")
				GameObject.Find ("Menu")?.SendMessage (word [1]);
			else if (word.Length == 3 && word [0] == "click")
				Engine.Click (Number (word [1]), Number (word [2]));
			else if (word.Length != 2 || word [0] != "wait") {
				Console.WriteLine ("commands: click X Z, press HANDLER, wait SECONDS");
				continue;
			}
			// Click and press play one frame, since Run plays at least one; wait 1.5 plays 75
			// frames of 0.02 s.
			Engine.Run (word [0] == "wait" ? Number (word [1]) : 0);
			Report ();
		}
	}

	/// <summary>
	/// The invariant culture takes a dot as the decimal mark on any locale; text that is not a
	/// number throws and ends the program.
	/// </summary>
	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	// The scene, the game time and, in a level, the player's state and any message shown.
	static void Report () {
		string line = $"{Application.loadedLevelName} t={Time.time:0.00}";
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null) {
			Player powers = player.GetComponent<Player> ();
			Animator anim = player.GetComponent<Animator> ();
			Vector3 at = player.transform.position;
			// A disabled Animator reads as frozen before the climbing and walking flags are looked
			// at.
			line += FormattableString.Invariant ($" player {at.x:0.0} {at.z:0.0} ")
				+ (!anim.enabled ? "frozen" : anim.GetBool ("climbing") ? "climbing" : anim.GetBool ("walking") ? "walking" : "idle")
				+ " powers:" + (powers.electricpower ? " Electric" : "") + (powers.soundpower ? " Sound" : "") + (powers.magnetpower ? " Magnet" : "");
		}
		GameObject message = GameObject.Find ("Message");
		// Message objects are created hidden and Find sees only active ones, so the text appears
		// only once a script shows it.
		if (message != null)
			line += " message: " + message.GetComponent<Text> ().text;
		Console.WriteLine (line);
	}

	/// <summary>
	/// Public so the tests register the same scenes; a builder runs each time its scene loads,
	/// after the old scene's objects are removed.
	/// </summary>
	public static void RegisterScenes () {
		Engine.Register ("Main Menu", () => new GameObject ("Menu").AddComponent<MainMenu> ());
		Engine.Register ("Game Over", () => new GameObject ("Menu").AddComponent<GameOver> ());
		Engine.Register ("Help", Help);
		Engine.Register ("Main Level", () => Level ().AddComponent<ClimbingCube> ());
		Engine.Register ("Level 2", () => Level ().AddComponent<Level3> ());
		Engine.Register ("Level 3", () => Level ().AddComponent<finish> ().finish_msg = Message ("Level complete!"));
	}

	static void Help () {
		GameObject canvas = new GameObject ("canvas");
		canvas.AddComponent<ImageScroller> ();
		for (int slide = 1; slide <= 10; slide++)
			Child (canvas, slide.ToString (), 0).SetActive (slide == 1);
	}

	// The layout shared by the three levels; it gives back the level's exit, to carry its script.
	static GameObject Level () {
		// The player gets no plain Collider; the CapsuleCollider below is its only one, which the
		// tests see disabled and enabled again.
		GameObject player = Put ("Player", 0, 0, "Player", false);
		player.AddComponent<NavMeshAgent> ();
		player.AddComponent<Animator> ();
		player.AddComponent<CapsuleCollider> ();
		player.AddComponent<Player> ();
		Child (player, "MagnetOrbitCube", 1.5f).AddComponent<Orbit> ().player = player;
		Child (player, "FX_WaterSplash", 0);
		// The camera starts at (0, 10, -6), the offset from the player that the tests expect it to
		// keep.
		GameObject camera = Put ("Camera", 0, -6, "MainCamera", false);
		camera.transform.position += new Vector3 (0, 10, 0);
		camera.AddComponent<Camera> ();
		camera.AddComponent<cameraPos> ();

		Image sound = Power ("Sound", -10), electric = Power ("Electric", -2);
		Power ("Magnet", 6);
		GameObject obstacle = Put ("Obstacle", -6, 4, "Obstacle");
		Explode explode = obstacle.AddComponent<Explode> ();
		explode.image = sound;
		// Templates for spawned rubble and effects are parked at (100, 100) without a collider, so
		// they never touch anything.
		explode.instantianteobj = Put ("Rubble", 100, 100, collider: false);
		explode.particle = Put ("Explosion", 100, 100, collider: false);
		GameObject car = Put ("Car", 2, 4);
		CarMovement carMovement = car.AddComponent<CarMovement> ();
		carMovement.player = player;
		carMovement.image = electric;
		carMovement.Direction = new Vector3 (0, 0, 3);
		carMovement.particle = Put ("Sparks", 100, 100, collider: false);
		BlockedorNot blocked = car.AddComponent<BlockedorNot> ();
		blocked.car = car;
		blocked.cube = obstacle;

		Put ("Magnet Point", 10, 4).AddComponent<ActivateMagneticCube> ();
		Predetector dropZone = Put ("Drop Zone", 10, -4).AddComponent<Predetector> ();
		dropZone.metalboxarea = Put ("Metal Box Area", 10, -8, collider: false);
		dropZone.metalCube = Put ("Metal Cube", 100, 100, "Metal");
		GameObject plate = Put ("Plate", 10, -8);
		Child (plate, "button", 0).SetActive (true);
		Button button = plate.AddComponent<Button> ();
		button.door = Put ("Door", 14, -8, collider: false);
		button.closePos = Put ("Closed", 14, -8, collider: false).transform;
		button.openPos = Put ("Open", 14, -11, collider: false).transform;

		GameObject guard = Put ("Guard", -4, -12, "Enemy");
		guard.AddComponent<NavMeshAgent> ();
		guard.AddComponent<Patrol> ().points = new[] { Put ("Point A", -4, -12, collider: false).transform, Put ("Point B", 4, -12, collider: false).transform };
		guard.AddComponent<Death> ().gotCaught = Message ("Caught!");
		// The exit at (-10, -4) goes back to the scene builder, which adds the level's own script.
		return Put ("Exit", -10, -4);
	}

	// A pickup on the row z = 4 and its icon, dim until the power is picked up.
	static Image Power (string power, float x) {
		Image icon = new GameObject (power + " Icon").AddComponent<Image> ();
		// Alpha 0.2 is the dim state; the tests read alpha 1 as the power being held.
		icon.color = new Color (1, 1, 1, 0.2f);
		Put (power, x, 4, power).AddComponent<Pickup> ().image = icon;
		return icon;
	}

	static GameObject Put (string name, float x, float z, string tag = "Untagged", bool collider = true) {
		GameObject thing = new GameObject (name) { tag = tag };
		thing.transform.position = new Vector3 (x, 0, z);
		if (collider)
			thing.AddComponent<Collider> ();
		return thing;
	}

	// A hidden child, dx east of its parent.
	static GameObject Child (GameObject parent, string name, float dx) {
		GameObject child = Put (name, parent.transform.position.x + dx, parent.transform.position.z, collider: false);
		// Parented after placing, so it keeps its world position and then follows the parent's
		// moves.
		child.transform.parent = parent.transform;
		child.SetActive (false);
		return child;
	}

	static Text Message (string text) {
		Text message = new GameObject ("Message").AddComponent<Text> ();
		message.text = text;
		message.gameObject.SetActive (false);
		return message;
	}
}
