/*
 * Slides the door between closePos and openPos: a player or metal-tagged object entering presses
 * the button and opens the door, and any exit raises the button and closes it. Each event restarts
 * startTime, so Update lerps by elapsed time times speed over the distance between the markers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour {

	public GameObject door;
	public float speed = 1.0f;
	public Transform openPos;
	public Transform closePos;
	public float startTime;
	float journeyLength;
	float fracJourney;
	int triggered;
	GameObject player;

	// Use this for initialization
	void Start () {
		journeyLength = Vector3.Distance (openPos.position, closePos.position);
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			triggered = 1;
			startTime = Time.time;
			transform.FindChild ("button").Translate (0.0f, -0.5f, 0.0f);	
		} else if (other.tag == "Metal") {
			triggered = 1;
			startTime = Time.time;
			transform.FindChild ("button").Translate (0.0f, -0.5f, 0.0f);	
		}
	}

	void OnTriggerExit(Collider other) {
		transform.FindChild ("button").Translate (0.0f, 0.5f, 0.0f);	
		print ("left");
		triggered = 2;
		startTime = Time.time;
	}

	void Update() {
		float distCovered = (Time.time - startTime) * speed;
		fracJourney = distCovered / journeyLength;
		// triggered stays 0 until the first entry, so the door does not move; with speed 1 and
		// markers 4 apart, the door is halfway after 2 seconds.
		if (triggered == 1) {
			door.transform.position = Vector3.Lerp (closePos.position, openPos.position, fracJourney);
		} else if(triggered == 2){			
			door.transform.position = Vector3.Lerp (openPos.position, closePos.position, fracJourney); 
		}
	}
}
