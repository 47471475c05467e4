/*
 * When a player with the magnet power enters, it activates the player's MagnetOrbitCube and
 * FX_WaterSplash children, spends the power, dims the magnet icon and destroys this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateMagneticCube : MonoBehaviour {

	public Transform orbittingCube;
	public Image image;
	Color color;
	public Transform particle;

	void OnTriggerEnter(Collider other){
		if ((other.gameObject.tag == "Player") && (other.gameObject.GetComponent<Player>().magnetpower == true)) {
			orbittingCube = other.gameObject.transform.Find ("MagnetOrbitCube");
			orbittingCube.gameObject.SetActive (true);
			particle = other.gameObject.transform.Find ("FX_WaterSplash");
			particle.gameObject.SetActive (true);
			other.gameObject.GetComponent<Player> ().magnetpower = false;
			// Color is a struct, so it is copied, set to alpha 0.2 and assigned back to the image.
			color = image.color;
			color.a = 0.2f;
			image.color = color;
			Destroy (gameObject);
		}
	}

	void Start () {
		image = GameObject.Find ("Magnet Icon").GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () {

	}
}
