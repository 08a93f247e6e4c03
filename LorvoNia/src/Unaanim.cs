/*
 * Plays the intro camera path only on the first start of the run. The static flag survives scene
 * reloads, so later starts skip straight to gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Unaanim : MonoBehaviour
{
	public GameObject Cameraprincipal;
	public GameObject Camara2;
	public GameObject path;
	public GameObject Intefaz;
	public GameplayControl control;

	public string valorbool;

	public static bool varstatica = true;
	void Awake()
	{

	}




	// Use this for initialization
	void Start()
	{

		if (!varstatica)
		{
			Deteranimacioncamara();

		}
		else
		{
			if (varstatica)
			{
				varstatica = false;
			}
		}
	}
	public void Deteranimacioncamara()
	{
		Destroy(path.gameObject);
		Destroy(Camara2.gameObject);
		Intefaz.SetActive(true);
		Cameraprincipal.SetActive(true);
		// Runs only after the main camera and interface are active again.
		control.gamestart();
	}

}
