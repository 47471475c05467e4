using UnityEngine;

/// <summary>
/// Keeps the car locked until the blocking cube is destroyed.
/// </summary>
public class BlockedorNot : MonoBehaviour {

	public GameObject car;
	public GameObject cube;

	// Use this for initialization
	void Start () {
		car.GetComponent<CarMovement>().possible = false;
	}
	
	// Update is called once per frame
	void Update () {
		// A destroyed Unity object compares equal to null, which releases the car.
		if (cube == null) {
			car.GetComponent<CarMovement>().possible = true;
		}
	}
}
