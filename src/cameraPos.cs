/*
 * Keeps the camera at its starting offset from the player, updating in LateUpdate after the player
 * has moved.
 */
using UnityEngine;

public class cameraPos : MonoBehaviour {

	GameObject player;
	Vector3 offset;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		offset = transform.position - player.transform.position;
	}

	void LateUpdate () {
		transform.position = player.transform.position + offset;
	}
}
