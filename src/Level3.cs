/*
 * On player contact, switches the player's animator from idle and walking to climbing, then a
 * coroutine waits eight seconds of scaled game time before loading the "Level 3" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level3 : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			other.gameObject.GetComponent<Animator>().SetBool("idle",false);
			other.gameObject.GetComponent<Animator>().SetBool("walking",false);
			other.gameObject.GetComponent<Animator>().SetBool("climbing",true);
			StartCoroutine(LoadLevel3());
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator LoadLevel3 () {

		yield return new WaitForSeconds (8);
		SceneManager.LoadScene("Level 3");

	}
}
