using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handlers for the main menu.
/// </summary>
public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void Quit()
	{
		Application.Quit();
	}

	public void StartGame () {
		// Starts the game at the first level scene.
		SceneManager.LoadScene ("Main Level");
	}

	public void HowToPlay() {
		SceneManager.LoadScene ("Help");
	}
}
