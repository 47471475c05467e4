/*
 * When a player with the sound power enters, it spends the power, dims the icon, spawns
 * instantianteobj one unit above this object and a particle effect at the player, then destroys
 * itself; the particle clone is removed after 4.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Explode : MonoBehaviour {

	public UnityEngine.UI.Image image;
	Color color;
	public GameObject instantianteobj;
	public GameObject particle;
	GameObject clone;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<Player>().soundpower == true) {
			other.gameObject.GetComponent<Player> ().soundpower = false;
			color = image.color;
			color.a = 0.2f;
			image.color = color;
			Instantiate (instantianteobj, transform.position + new Vector3 (0, 1, 0), transform.rotation);
			clone = Instantiate(particle, other.transform.position, other.transform.rotation) as GameObject;
			Destroy (gameObject);
			Destroy (clone, 4.5f);
		}
	}
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
