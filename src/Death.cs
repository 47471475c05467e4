/*
 * Ends the run when the player enters this trigger: it flags the player as caught, shows the
 * caught message, disables navigation and sets the animator to idle. One second later it freezes
 * the animator, and after five seconds it loads the "Game Over" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Death : MonoBehaviour {

	public UnityEngine.UI.Text gotCaught;
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			// With gotcaught set, Player.Update skips its walking and idle animation reset.
			other.gameObject.GetComponent<Player> ().gotcaught = true;
			gotCaught.gameObject.SetActive (true);
			StartCoroutine(Gameover());
			other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
			other.gameObject.GetComponent<Animator> ().SetBool ("idle", true);
			other.gameObject.GetComponent<Animator> ().SetBool ("walking", false);

			StartCoroutine(Waiter(other));
		}
	}

	IEnumerator Gameover() {

		yield return new WaitForSeconds (5);
		gotCaught.gameObject.SetActive (false);
		SceneManager.LoadScene("Game Over");  
	}

	IEnumerator Waiter(Collider other) {
		yield return new WaitForSeconds (1);
		other.gameObject.GetComponent<Animator>().enabled = false;
	}
}
