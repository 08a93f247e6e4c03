using UnityEngine;

public class platcaen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Every collision, not just the player's, schedules a drop 0.4 seconds later.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		Invoke("GravityOn",.4f);


	}
	void GravityOn()
	{
		GetComponent<Rigidbody>().useGravity = true;
		// It falls straight down: X and Z positions and the rotation stay locked.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
		GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionZ;
		GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotation;
	}



}
