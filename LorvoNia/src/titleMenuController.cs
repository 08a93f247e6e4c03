using UnityEngine;
using UnityEngine.SceneManagement;


public class titleMenuController : MonoBehaviour {

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {

}

public void abrirSeleccionMundos(){
		GetComponent<AudioSource>().Play();
		// The 0.3 second delay lets the click sound start before the scene changes.
		Invoke ("LoadScene", 0.3f);
	}
	private void LoadScene(){
		SceneManager.LoadSceneAsync("menu");
	}
public void cerrarjuego(){
		GetComponent<AudioSource>().Play();
		// Same 0.3 second delay, so the click starts before quitting.
		Invoke ("Cerrar", 0.3f);
	}
	private void Cerrar(){
		Application.Quit();
	}
}
