using UnityEngine;

/// <summary>
/// M key dumps saved level data to the console.
/// </summary>
public class ViewGamevars : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.M))
		{
			Configuracion.showGameVars();
		}
	}
}
