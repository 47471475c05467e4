using UnityEngine;

/// <summary>
/// Drop zone where a carried magnet cube becomes a real metal cube.
/// </summary>
public class Predetector : MonoBehaviour {

	bool Pnc;
	GameObject player;
	public GameObject metalboxarea;
	public GameObject metalCube;
	UnityEngine.AI.NavMeshAgent navmesh;

	void OnTriggerEnter(Collider other) {
		// Entry counts only while the orbiting cube is shown on the player.
		if (other.gameObject.tag == "Player" && (player.transform.FindChild ("MagnetOrbitCube").gameObject.activeSelf==true)) {
			// The collider is switched off so the new cube doesn't collide with the player while
			// it appears.
			player.GetComponent<CapsuleCollider> ().enabled = false;
			Pnc = true;
			Instantiate (metalCube, metalboxarea.transform.position, metalboxarea.transform.rotation);
			navmesh.Stop ();
			player.transform.FindChild ("MagnetOrbitCube").gameObject.SetActive (false);
			player.transform.FindChild ("FX_WaterSplash").gameObject.SetActive (false);
			}
	}

	/// <summary>
	/// Pnc records a drop happened; the collider returns when the player leaves the trigger.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (Pnc == true && other.gameObject.tag == "Player") {
			player.GetComponent<CapsuleCollider> ().enabled = true;
			Pnc = false;
		}
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		navmesh = player.GetComponent<UnityEngine.AI.NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
