/*
 * Circles this object around the player about the world up axis, turning rotateSpeed degrees each
 * physics step.
 */
using UnityEngine;

public class Orbit : MonoBehaviour {

	public GameObject player;
	public float rotateSpeed = 5f;

	void Start () {

	}
	
	void FixedUpdate () {
		transform.RotateAround (player.transform.position, Vector3.up, rotateSpeed);

	}
}
