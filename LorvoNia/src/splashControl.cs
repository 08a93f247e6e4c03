using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;




	public class splashControl : MonoBehaviour {




		// Use this for initialization
		void Start () {
			Configuracion.load ();
			// Settings are loaded before anything else; gonext then runs three seconds later.
			Invoke ("gonext", 3.0f);

		}

		// Update is called once per frame
		void Update () {

		}

		public void gonext()
		{
			SceneManager.LoadSceneAsync("titleMenu");

		}




	}
