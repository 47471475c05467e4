/*
 * Pages through children of "canvas" named "1" to "10" on each Fire1 press, hiding the current
 * page and showing the next; once the counter reaches 11 it loads the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ImageScroller : MonoBehaviour {

	public GameObject canvas;
	int counter = 1;
	void Start () {
		canvas = GameObject.Find ("canvas");
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			print (counter);
			canvas.gameObject.transform.FindChild (counter.ToString()).gameObject.SetActive(false);
			counter++;
			if (counter < 11)
				canvas.gameObject.transform.FindChild (counter.ToString()).gameObject.SetActive(true);
			}
		if (counter >= 11) {
			SceneManager.LoadScene ("Main Menu");
		}
	}
}
