using UnityEngine;

public class regresainicio : MonoBehaviour {
	

	public string namelevel;



	// Use this for initialization
	void Start () {
		// Caches the current scene name so touching this zone reloads the same level.
		namelevel = Application.loadedLevelName;
		
	}

	void OnTriggerEnter(Collider other )
	{
		if(other.gameObject.tag == "Player" )
		{
		Application.LoadLevel(namelevel);

		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
