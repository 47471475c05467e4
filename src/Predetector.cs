using UnityEngine;

/// <summary>
/// Drop zone where a carried magnet cube becomes a real metal cube.
/// </summary>
public class Predetector : MonoBehaviour {

	bool playerColliderOff;
	GameObject player;
	public GameObject metalboxarea;
	public GameObject metalCube;
	UnityEngine.AI.NavMeshAgent navMeshAgent;

	void OnTriggerEnter(Collider other) {
		// Entry counts only while the orbiting cube is shown on the player.
		if (other.gameObject.tag == "Player" && (player.transform.FindChild ("MagnetOrbitCube").gameObject.activeSelf==true)) {
			// The collider is switched off so the new cube doesn't collide with the player while
			// it appears.
			player.GetComponent<CapsuleCollider> ().enabled = false;
			playerColliderOff = true;
			Instantiate (metalCube, metalboxarea.transform.position, metalboxarea.transform.rotation);
			navMeshAgent.Stop ();
			player.transform.FindChild ("MagnetOrbitCube").gameObject.SetActive (false);
			player.transform.FindChild ("FX_WaterSplash").gameObject.SetActive (false);
			}
	}

	/// <summary>
	/// playerColliderOff marks a drop; the collider returns when the player leaves the trigger.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (playerColliderOff == true && other.gameObject.tag == "Player") {
			player.GetComponent<CapsuleCollider> ().enabled = true;
			playerColliderOff = false;
		}
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		navMeshAgent = player.GetComponent<UnityEngine.AI.NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
