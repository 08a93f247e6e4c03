/*
 * Ends a level when the Player enters the trigger. It plays the sound, stops the player's movement
 * and the camera follow, and attaches the player to this animated object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class finalanimLoadlevel : MonoBehaviour
{
	public Animator myanim;
	public GameObject camera;
	public GameObject sonido;
	public GameObject Loadlevel;

	public bool llevel = true;

	// Use this for initialization
	void Start()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			sonido.SetActive(true);
			other.GetComponent<mMovement>().enabled = false;
			camera.GetComponent<camera_follow>().enabled = false;

			other.attachedRigidbody.useGravity = false;
			// With gravity off and this parent set, the player rides the animation instead of
			// falling away.
			other.transform.parent = transform;
			myanim.SetBool("animOn", true);
			// When llevel is false, the animation still plays but the Loadlevel object is never
			// shown.
			if (llevel)
			{

				Invoke("loadlevel", 1.5f);
			}
		}




	}

	void loadlevel()
	{
		Loadlevel.SetActive(true);
	}
	// Update is called once per frame
	void Update()
	{

	}
}
