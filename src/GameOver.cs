/*
 * Button handlers for the game-over screen that quit, return to the main menu, or reload the level
 * name Player recorded in LevelManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

	public void Quit()
	{
		Application.Quit();
	}

	public void MainMenu () {
		SceneManager.LoadScene ("Main Menu");
	}

	public void RestartLevel () {
		print ("restrating");
		SceneManager.LoadScene (LevelManager.getLastLevel ());
		
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}
}
