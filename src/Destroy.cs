using UnityEngine;

/// <summary>
/// Attached object removes itself five seconds after starting.
/// </summary>
public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 5.0f);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
