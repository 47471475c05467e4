/*
 * Sends the NavMeshAgent through points in a loop, picking the next point once the path is
 * computed and less than half a unit remains.
 */
using UnityEngine;

public class Patrol : MonoBehaviour {

	public Transform[] points;
	private int destPoint = 0;
	private UnityEngine.AI.NavMeshAgent agent;

	void Start () {
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		agent.autoBraking = false;
		GotoNextPoint ();
	}

	void GotoNextPoint () {
	
		if (points.Length == 0)
			return;

		agent.destination = points [destPoint].position;
		// With three points, destPoint goes 0, 1, 2, then back to 0.
		destPoint = (destPoint + 1) % points.Length;
	}

	// Update is called once per frame
	void Update () {
		if (!agent.pathPending && agent.remainingDistance < 0.5f)
			GotoNextPoint ();
	}

}
