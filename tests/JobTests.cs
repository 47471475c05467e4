using System;
using UnityEngine;
using UnityEngine.AI;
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
		Engine.Run (0);
	}

	static GameObject Find (string name) { return GameObject.Find (name); }
	static Vector3 At (string name) { return Find (name).transform.position; }
	static Player Hero { get { return Find ("Player").GetComponent<Player> (); } }
	static Animator Anim { get { return Find ("Player").GetComponent<Animator> (); } }
	static float Alpha (string icon) { return Find (icon).GetComponent<Image> ().color.a; }
	static bool Near (Vector3 a, Vector3 b) { return Vector3.Distance (a, b) < 0.05f; }
	static bool Near (Vector3 a, float x, float y, float z) { return Near (a, new Vector3 (x, y, z)); }

	static void Go (float x, float z, float seconds = 5) {
		Engine.Click (x, z);
		Engine.Run (seconds);
	}

	static void Walk (string name, float seconds = 5) { Go (At (name).x, At (name).z, seconds); }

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

	static void Press (string handler, string scene) {
		Find ("Menu").SendMessage (handler);
		Engine.Run (0);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	[Fact]
	public void J1_MainMenuLoadsTheGameAndTheHelp () {
		Load ("Main Menu");
		Press ("StartGame", "Main Level");
		Load ("Main Menu");
		Press ("HowToPlay", "Help");
		Load ("Main Menu");
		Application.hasQuit = false;
		Find ("Menu").SendMessage ("Quit");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void J2_TenClicksShowTheSlidesThenTheMainMenu () {
		Load ("Help");
		for (int slide = 1; slide <= 10; slide++) {
			Assert.NotNull (Find (slide.ToString ()));
			Go (0, 0, 0);
			Assert.Null (Find (slide.ToString ()));
		}
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}
}
