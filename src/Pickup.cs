/*
 * A spinning pickup that, when the player touches it and the icon is not already fully opaque,
 * makes the icon opaque, grants the power matching this object's tag, and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pickup : MonoBehaviour{

	public UnityEngine.UI.Image image;
	public Color color;
	public float speed = 90.0f;


	// Use this for initialization
	void Start () {
		// color keeps the icon's starting color at alpha 1; the icon already matching it means the
		// power is held.
		color = image.color;
		color.a = 1f;
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player" && (image.color !=color)) {
			image.color = color;
			Destroy (gameObject);
			Debug.Log (color);
			if (gameObject.tag == "Electric") {
				other.gameObject.GetComponent<Player> ().electricpower= true;
			} else if (gameObject.tag == "Sound") {
				other.gameObject.GetComponent<Player> ().soundpower = true;
			} else if (gameObject.tag == "Magnet") {
				other.gameObject.GetComponent<Player> ().magnetpower = true;
			}
		}
	}
	void Update () {
		transform.Rotate (Vector3.up * speed * Time.deltaTime);
	}
}
