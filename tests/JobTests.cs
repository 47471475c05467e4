using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	static void Load (string scene) {
		Program.RegisterScenes ();
		SceneManager.LoadScene (scene);
		Engine.Run (0);
	}

	static void Press (string handler, string scene) {
		GameObject.Find ("Menu").SendMessage (handler);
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
		GameObject.Find ("Menu").SendMessage ("Quit");
		Assert.True (Application.hasQuit);
	}
}
