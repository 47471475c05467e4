/*
 * Moves the player by clicking: each Fire1 press raycasts from the mouse and sends the
 * NavMeshAgent to the hit point with the walking animation. Entering metal, enemy or obstacle
 * triggers stops the agent, other scripts set and spend the power flags, and gotcaught turns off
 * the idle reset.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	UnityEngine.AI.NavMeshAgent navMeshAgent;
	public bool electricpower = false;
	public bool magnetpower = false;
	public bool soundpower = false;
	Animator anim;
	public bool gotcaught;
	void Awake () {
		navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		// Records the current scene so the game-over screen can reload it.
		LevelManager.setLastLevel (Application.loadedLevelName);

	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Metal" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "Obstacle") {
			navMeshAgent.Stop ();
			anim.SetBool ("walking", false);
			anim.SetBool ("idle", true);
		}
	}

	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;

		if ((Input.GetButtonDown ("Fire1")) && (Physics.Raycast (ray, out hit, 10000.0f))) {
			navMeshAgent.destination = hit.point;
			anim.SetBool ("walking", true);
			navMeshAgent.Resume();
		}

		if (!gotcaught) {
			if (!navMeshAgent.pathPending) { 
				if (navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance) {
					if (!navMeshAgent.hasPath || navMeshAgent.velocity.sqrMagnitude == 0f) {
						anim.SetBool ("walking", false);
						anim.SetBool ("idle", true);
					}
				}
			}
		}
	}
}
