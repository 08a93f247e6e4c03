/*
 * Carries anything that touches it by parenting it, then sets the animator's On flag half a second
 * later.
 */
using UnityEngine;

public class MoverPlatform : MonoBehaviour
{
	public Animator myanim;


	void OnCollisionEnter(Collision collision)
	{



		collision.transform.parent = transform;
		Invoke("ActivaAnim", .5f);

	}

	void OnCollisionExit(Collision collision)
	{
		collision.transform.parent = null;
	}
	void ActivaAnim()
	{
		myanim.SetBool("On", true);

	}
}
