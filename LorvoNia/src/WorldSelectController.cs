/*
 * Menu buttons for world selection: one plays a sound and loads "titleMenu" 0.3 seconds later, the
 * other loads "menugira" only for an unlocked world.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldSelectController : MonoBehaviour {
	public movimientomenu menuplanetas;
	public GameObject [] textoplanetas;



// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {

}

	public void irAtitleMenu(){
		GetComponent<AudioSource>().Play();
		Invoke ("LoadScene", 0.3f);
	}
	private void LoadScene(){
		SceneManager.LoadSceneAsync("titleMenu");
	}
	public void seleccionarPlaneta(){
		
		int mundoactivo=menuplanetas.mundoactual;
		// A world counts as locked while its block object is active in the hierarchy; an unlocked
		// index is stored in Configuracion.actualGame before loading.
		bool blockeado=menuplanetas.block[mundoactivo].activeInHierarchy;
		if (!blockeado)
		{
			
			Configuracion.actualGame.mundoActual=mundoactivo;
			SceneManager.LoadSceneAsync("menugira");
			Debug.Log ("cargar planeta");
			
		} else {
			Debug.Log ("planeta bloqueado");
		}
	}
}
