/*
 * Shifts this object once by Direction when a player with the electric power enters, unless
 * possible is false; the power is spent, the icon is dimmed, and a particle effect is spawned and
 * destroyed after five seconds.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour {

	public GameObject player;
	public Vector3 Direction;
	public UnityEngine.UI.Image image;
	Color color;
	public GameObject particle;
	GameObject clone;
	public bool possible = true;

	void OnTriggerEnter(Collider other){
		if ((possible == true) && (other.gameObject.tag == "Player") && (other.gameObject.GetComponent<Player> ().electricpower == true)) {
			transform.Translate (Direction);
			other.gameObject.GetComponent<Player> ().electricpower = false;
			color = image.color;
			color.a = 0.2f;
			image.color = color;
			clone = Instantiate(particle, transform.position, other.transform.rotation) as GameObject;
			Destroy (clone, 5.0f);
			}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
