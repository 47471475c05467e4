/*
 * On player contact, flags the player as caught, shows the finish message, disables navigation and
 * sets the animator to idle; after five seconds it hides the message and loads "Game Over".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class finish : MonoBehaviour {

	public UnityEngine.UI.Text finish_msg;
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			// With gotcaught set, Player.Update stops resetting the animator.
			other.gameObject.GetComponent<Player> ().gotcaught = true;
			finish_msg.gameObject.SetActive (true);
			StartCoroutine(Gameover());
			other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
			other.gameObject.GetComponent<Animator> ().SetBool ("idle", true);
			other.gameObject.GetComponent<Animator> ().SetBool ("walking", false);
		}
	}

	IEnumerator Gameover() {

		yield return new WaitForSeconds (5);
		finish_msg.gameObject.SetActive (false);
		SceneManager.LoadScene("Game Over");  
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
