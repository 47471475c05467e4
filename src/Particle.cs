using UnityEngine;

public class Particle : MonoBehaviour {

	/// <summary>
	/// Enemy hits are detected but have no effect.
	/// </summary>
	void OnParticleCollision(GameObject other){
		if (other.gameObject.tag == "Enemy") {
		}
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
