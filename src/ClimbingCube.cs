/*
 * On player contact, switches the player's animator from idle and walking to climbing, then a
 * coroutine waits eight seconds of scaled game time before loading the "Level 2" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClimbingCube : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			other.gameObject.GetComponent<Animator>().SetBool("idle",false);
			other.gameObject.GetComponent<Animator>().SetBool("walking",false);
			other.gameObject.GetComponent<Animator>().SetBool("climbing",true);
			StartCoroutine(LoadLevel2());
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator LoadLevel2 () {
  
		yield return new WaitForSeconds (8);
  		SceneManager.LoadScene("Level 2");
  
	}
}
